/*
 * Moves the elevator linearly to m_moveToObj's world position when Move is called. iTween's
 * oncomplete then calls Finished, which brings it back to the position recorded in Start over the
 * same time. With m_autoPlay set, Awake switches the trigger's ObjElevatorMovement into autoplay.
 */
using UnityEngine;

public class ObjElevator: MonoBehaviour 
{
	public GameObject m_moveToObj;
	public GameObject m_moveToObjTrigger;
	public bool m_autoPlay = false;
	
	public float m_moveToTime = 2.0f;

	private Vector3 m_originalPos = new Vector3( 0.0f, 0.0f, 0.0f );
	private GameObject m_constantObj = null;
		
	void Awake()
	{
		m_constantObj = GameObject.FindWithTag( "ConstantObj" );

		if( m_autoPlay == true && m_moveToObjTrigger != null )
		{
			m_moveToObjTrigger.GetComponent<ObjElevatorMovement>().AutoPlay( m_autoPlay );
		}
	}
	
	void Start () 
	{
		m_originalPos = this.gameObject.transform.position;
	}
	
	public void Move()
	{
		if( m_constantObj != null )
		{
			m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectElevatorReady();
		}	
		
		iTween.MoveTo( this.gameObject, iTween.Hash( "name", "ElevatorMoveTo", "position", m_moveToObj.transform.position, "time", m_moveToTime, "easetype", "linear", "looptype", "none", "oncomplete", "Finished", "oncompletetarget", this.gameObject ));			
	}
	
	void Finished()
	{
		// This tween has no callback, so the elevator stays at its origin until Move is called
		// again.
		iTween.MoveTo( this.gameObject, iTween.Hash( "name", "ElevatorMoveBack", "position", m_originalPos, "time", m_moveToTime, "easetype", "linear", "looptype", "none" ));

	}
}
