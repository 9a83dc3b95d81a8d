using UnityEngine;

/// <summary>
/// Menu item that can punch its scale once or in a loop, and switch its UIButton between disabled
/// and normal.
/// </summary>
public class ObjGUI : MonoBehaviour {
	
	public bool m_removeButtonCollision;
	private bool m_lateInit = true;
	public bool m_punchScaleLoopOnStart;
	public bool m_loopPunchForever;
	public Vector3 m_hitPunchScale = new Vector3(.4f,.4f,.4f);
	public float m_hitPunchTransitionTime = 2;
	public string m_loopOption = "loop";
	
	// Use this for initialization
	void Start () {
		if(m_punchScaleLoopOnStart)
		{
			// Named "punch" with the chosen loop type; DisableiTween stops it through iTween.Stop.
			iTween.PunchScale(gameObject, iTween.Hash("name","punch","amount",m_hitPunchScale,"time",m_hitPunchTransitionTime,
							  "looptype",m_loopOption,"oncomplete","PathingEnded"));
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame until a BoxCollider is found and destroyed; colliders added after
		// that are kept.
		if(m_lateInit && m_removeButtonCollision && GetComponent<BoxCollider>())		
		{
			Destroy(GetComponent<BoxCollider>());
			m_lateInit = false;
		}
	}
	
	void PathingEnded ()
	{		
		// Restarts the punch only while m_loopPunchForever is set.
		if(m_loopPunchForever)
		{
			iTween.PunchScale(gameObject, iTween.Hash("name","punch","amount",m_hitPunchScale,"time",m_hitPunchTransitionTime,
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
			// The punch-position flag has no effect here; only scale can be punched.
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
		
		// Punch scale
		if( a_punchScale )
		{
			iTween.PunchScale(gameObject, m_hitPunchScale, m_hitPunchTransitionTime);
		}
	}
	
	public void EnableiTween( bool a_loopPunchForever )
	{
		// Stored before the punch starts so PathingEnded sees the new value.
		m_loopPunchForever = a_loopPunchForever;
		iTween.PunchScale(gameObject, iTween.Hash("name","punch","amount",m_hitPunchScale,"time",m_hitPunchTransitionTime,
							  "looptype",m_loopOption,"oncomplete","PathingEnded"));
	}
	
	public void DisableiTween()
	{
		iTween.Stop(gameObject);
	}
}
