/*
 * Plays a repeating iTween position punch on its object, starting in Start or after a delay, and
 * can switch a UIButton between its normal and disabled states. Every punch is named "punch" and
 * calls PathingEnded when it finishes, which starts another punch while m_loopPunchForever is set.
 * EnableiTween and DisableiTween start or stop the punches from outside, and Update can remove a
 * BoxCollider once.
 */
using UnityEngine;

public class ObjPunchPosition : MonoBehaviour {
	
	public bool m_removeButtonCollision;
	public float m_delayBetweenPunches;
	private bool m_lateInit = true;
	public bool m_punchPositionLoopOnStart;
	public bool m_loopPunchForever;
	public bool m_delayStart;
	public float m_delayStartTimerMax;
	private float m_delayStartTimer;
	public Vector3 m_hitPunchPosition = new Vector3(0f, 0f, 0f);
	public float m_hitPunchTransitionTime = 2;
	public string m_loopOption = "loop";
	
	// Use this for initialization
	void Start () {
		if(!m_delayStart)
			StartSequence();
	}
	
	void StartSequence ()
	{
		if(m_punchPositionLoopOnStart)
		{
			// The "delay" value waits m_delayBetweenPunches before each punch, so when
			// PathingEnded starts the next one, the punches are spaced apart by that delay.
			iTween.PunchPosition(gameObject, iTween.Hash("name","punch","amount",m_hitPunchPosition,"time",m_hitPunchTransitionTime,"delay",m_delayBetweenPunches,
							  "looptype",m_loopOption,"oncomplete","PathingEnded"));
		}
	}
	
	// Update is called once per frame
	void Update () {
		// m_lateInit is cleared only after a BoxCollider has been found and destroyed. With
		// m_removeButtonCollision set, the check therefore repeats every frame until a collider is
		// present.
		if(m_lateInit && m_removeButtonCollision && GetComponent<BoxCollider>())		
		{
			Destroy(GetComponent<BoxCollider>());
			m_lateInit = false;
		}
		
		// The sequence starts on the first frame when the summed deltaTime exceeds
		// m_delayStartTimerMax. Clearing the flag afterward means it starts only once.
		if( m_delayStart )
		{
			m_delayStartTimer += Time.deltaTime;
			if( m_delayStartTimer > m_delayStartTimerMax )
			{
				StartSequence();
				m_delayStart = false;
			}
		}
	}
	
	void PathingEnded ()
	{		
		if(m_loopPunchForever)
		{
			iTween.PunchPosition(gameObject, iTween.Hash("name","punch","amount",m_hitPunchPosition,"time",m_hitPunchTransitionTime,"delay",m_delayBetweenPunches,
							  "looptype",m_loopOption,"oncomplete","PathingEnded"));		
		}
	}
	
	///////////////////////////
	// ENABLE / DISABLE GUI
	///////////////////////////
	//
	// When disabling the gui, add a change in the ui button, font scale, or color
	public void SetDisabled( bool a_disabled, bool a_punchScale = false, bool a_punchPosition = false )
	{
		// Disable ui button
		if(GetComponent<UIButton>())
		{
			if( a_disabled ) 
			{
				// Set to disable
				GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.DISABLED);
			}
			else
			{
				// Set to normal
				GetComponent<UIButton>().SetControlState(UIButton.CONTROL_STATE.NORMAL);
			}
		}
		
		// Punch position
		if( a_punchPosition )
		{
			iTween.PunchPosition(gameObject, m_hitPunchPosition, m_hitPunchTransitionTime);			
		}
	}
	
	public void EnableiTween( bool a_loopPunchForever )
	{
		m_loopPunchForever = a_loopPunchForever;
		iTween.PunchPosition(gameObject, iTween.Hash("name","punch","amount",m_hitPunchPosition,"time",m_hitPunchTransitionTime,"delay",m_delayBetweenPunches,
							  "looptype",m_loopOption,"oncomplete","PathingEnded"));
	}
	
	public void DisableiTween()
	{
		iTween.Stop(gameObject);
	}
}
