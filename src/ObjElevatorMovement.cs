/*
 * Counts up while active and calls the elevator's Move once the timer exceeds m_timerMax, then
 * deactivates and resets. Activation comes either from autoplay or from the player being in the
 * trigger.
 */
using UnityEngine;

public class ObjElevatorMovement : MonoBehaviour 
{
	
	public GameObject m_objElevator;
	
	private bool m_active = false;
	
	public float 	m_timerMax = 2.0f;
	
	private   bool	m_autoPlay = false;
	private	  float m_timer = 0.0f;

	public void AutoPlay( bool a_autoPlay )
	{
		m_autoPlay = a_autoPlay;
		
		if( m_autoPlay == true )
		{
			m_active = m_autoPlay;
		} 
	}
	
	void Start () 
	{
		if( m_autoPlay == true )
		{
			m_active = m_autoPlay;
		}
	}
	
	void Update () 
	{
	
		if( m_active == true )
		{
			m_timer += Time.deltaTime;
			
			if( m_timer > m_timerMax )
			{
				m_objElevator.GetComponent<ObjElevator>().Move();
				m_active = false;
				// With m_timerMax 2.0, the move fires on the first frame after two seconds.
				m_timer = 0.0f;
			}
		}
	
	}
	
    void OnTriggerEnter(Collider a_obj)
    {
		// In autoplay, trigger events are ignored, so only AutoPlay or Start set m_active.
		if( m_autoPlay == false )
		{
	        if( a_obj.gameObject.tag == "Player" )
			{
				m_active = true;
			}
		}
    }
	
    void OnTriggerExit(Collider a_obj)
    {
		if( m_autoPlay == false )
		{
	        if( a_obj.gameObject.tag == "Player" )
			{
				// The timer is not reset here, so time already counted carries over to the
				// player's next entry.
				m_active = false;
			}
		}
    }
}
