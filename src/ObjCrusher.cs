/*
 * Runs a two-part crusher that closes and opens over and over. Update counts down a delay, then
 * iTween moves both parts in local space to their end or start positions. The bottom part's
 * completion callback (CrushFinished or ResetCrush) reverses the direction and restarts the
 * countdown. While a tween runs, m_transitionActive stays false, so Update does nothing. The
 * collision callbacks track physical contact with the player, and the trigger callback blows the
 * player up only while that contact holds.
 */
using UnityEngine;

public class ObjCrusher: MonoBehaviour 
{
	public GameObject	m_objTop;
	public GameObject	m_objBottom;
	
	/// <summary>
	/// Counts down from m_timeToTransition and is reset to it each time it drops below zero.
	/// </summary>
	private float m_timeToTransitionTimer;
	
	private Vector3 m_objTopStartPos = new Vector3( 0.0f, 0.0f, 0.0f );
	public Vector3 m_objTopEndPos= new Vector3( 0.0f, 0.0f, 0.0f ); 
	
	private Vector3 m_objBottomStartPos = new Vector3( 0.0f, 0.0f, 0.0f );
	public Vector3 m_objBottomEndPos = new Vector3( 0.0f, 0.0f, 0.0f );	

	private bool m_playerIsToucingCollsion = false;
	
	
	private bool m_transitionActive = true;
	/// <summary>
	/// Picks the next direction: true moves to the end positions (closing), false moves back to the
	/// start positions.
	/// </summary>
	private bool m_transitionCrush = true;
	public float m_timeToTransition = 2.0f;
	/// <summary>
	/// Duration in seconds of each iTween move, separate from the pause before it.
	/// </summary>
	public 	float	m_time = 1.0f;
	
	GameObject m_particleManager = null;
	GameObject m_constantObj = null;
	
	void Awake()
	{
		m_constantObj = GameObject.FindWithTag( "ConstantObj" );
		m_particleManager = GameObject.FindWithTag( "ParticleManager" );
	}
		
	void Start () 
	{
		// The scene placement at Start becomes the open state that ResetCrush returns to.
		m_objTopStartPos = m_objTop.gameObject.transform.localPosition;
		m_objBottomStartPos = m_objBottom.gameObject.transform.localPosition;
		m_timeToTransitionTimer = m_timeToTransition;
	}
	
	void Update () 
	{
		if( m_transitionActive == true )
		{
			m_timeToTransitionTimer -= Time.deltaTime;
			
			if( m_timeToTransitionTimer < 0 )
			{
				m_timeToTransitionTimer = m_timeToTransition;
				// This is cleared until the bottom tween's oncomplete sets it again, so each pause
				// starts only after a move finishes.
				m_transitionActive = false;
				
				if( m_transitionCrush == false )
				{
					iTween.MoveTo( m_objTop, iTween.Hash( "name", "m_objTop", "position", m_objTopStartPos, "time", m_time, "islocal", true, "looptype", "none" ));			
					// Only the bottom tween has a callback, so both parts are assumed to finish
					// together, since they share m_time.
					iTween.MoveTo( m_objBottom, iTween.Hash( "name", "m_objBottom", "position", m_objBottomStartPos, "time", m_time, "islocal", true, "looptype", "none", "oncomplete", "ResetCrush", "oncompletetarget", this.gameObject ));		
				}
				else
				{
					iTween.MoveTo( m_objTop, iTween.Hash( "name", "m_objTop", "position", m_objTopEndPos, "time", m_time, "islocal", true, "looptype", "none" ));			
					iTween.MoveTo( m_objBottom, iTween.Hash( "name", "m_objBottom", "position", m_objBottomEndPos, "time", m_time, "islocal", true, "looptype", "none", "oncomplete", "CrushFinished", "oncompletetarget", this.gameObject ));
				}
			}
		}
	}

	void CrushFinished()
	{
		m_transitionActive = true;
		m_transitionCrush = false;
	}
	
	void ResetCrush()
	{
		m_transitionActive = true;
		m_transitionCrush = true;
	}
	
    void OnCollisionEnter(Collision a_obj)
    {
        if( a_obj.gameObject.tag == "Player" )
		{
			m_playerIsToucingCollsion = true;
		}
    }
	
    void OnCollisionExit(Collision a_obj)
    {
        if( a_obj.gameObject.tag == "Player" )
		{
			m_playerIsToucingCollsion = false;
		}

    }
	void OnTriggerStay(Collider a_obj)
	{
        if( a_obj.gameObject.tag == "Player" )
		{
			// Being inside the trigger alone does not kill the player; the flag from
			// OnCollisionEnter must also be set.
			if( m_playerIsToucingCollsion == true )
			{
				a_obj.gameObject.GetComponent<Player>().BlowPlayerUp( 1.0f, true );
			}

			if( m_constantObj != null )
			{
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectExplode();
			}
		}
	}
}
