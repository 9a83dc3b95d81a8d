/*
 * Pushes every registered object along this object's forward direction. The force is applied once
 * every m_applyWindTimerMax seconds rather than on every frame. AddToWindObjects and
 * RemoveToWindObjects manage the list and ignore null arguments.
 */
using UnityEngine;
using System.Collections;

public class ObjWind : MonoBehaviour {

	private float m_applyWindTimer;
	public float m_windSpeed = 100;
	public float m_applyWindTimerMax = 0.1f;
	
	private ArrayList m_windObjects = new ArrayList();
	public void AddToWindObjects( GameObject a_obj )
	{
		if( a_obj != null )
		{
			m_windObjects.Add(a_obj);
		}
	}
	public void RemoveToWindObjects( GameObject a_obj )
	{
		if( a_obj != null )
		{
			m_windObjects.Remove(a_obj);
		}
	}

	// Update is called once per frame
	void Update () {
		m_applyWindTimer += Time.deltaTime;
		if( m_applyWindTimer > m_applyWindTimerMax )
		{
			for( int i = 0; i < m_windObjects.Count; i++ )
			{
				GameObject tempGameObject = m_windObjects[i] as GameObject;
				if( tempGameObject )
				{
					// Force is only added on frames when the timer passes the interval, so a
					// larger m_applyWindTimerMax gives less total push.
					tempGameObject.rigidbody.AddForce( (transform.forward).normalized*m_windSpeed, ForceMode.Force );
				}
			}
			
			m_applyWindTimer = 0;
		}
	}
}
