/*
 * Keeps a hammer's constant force pushing in the direction the body is already moving, and knocks
 * back any player it touches. Each Update reads the sign of the velocity on one axis and flips the
 * matching relativeForce component to agree with it. A collision with a player calls BlowPlayerUp
 * and plays the hammer sound.
 */
using UnityEngine;

public class ObjHammer : MonoBehaviour {
	public bool m_useRelativeForceX;
	private float m_timeToWaitForVelocityUpdate;
	private float m_timeToWaitForVelocityUpdateReset;

	private GameObject m_constantObj;
	
	// Use this for initialization
	void Awake () {
		m_constantObj = GameObject.FindWithTag("ConstantObj");
		m_timeToWaitForVelocityUpdate = m_timeToWaitForVelocityUpdateReset;
	}
	
	// Update is called once per frame
	void Update () {
		// m_useRelativeForceX picks the x axis, otherwise z is used. When velocity on that axis is
		// exactly zero, the force is left unchanged.
		if( m_useRelativeForceX )
		{
			if(rigidbody.velocity.x > 0)
			{
				if(GetComponent<ConstantForce>().relativeForce.x < 0)
				{
					Vector3 temp = GetComponent<ConstantForce>().relativeForce;
					temp.x = Mathf.Abs( temp.x );
					GetComponent<ConstantForce>().relativeForce = temp;
				}
			}
			else if(rigidbody.velocity.x < 0)
			{
				if(GetComponent<ConstantForce>().relativeForce.x > 0)
				{
					Vector3 temp = GetComponent<ConstantForce>().relativeForce;
					temp.x *= -1;
					GetComponent<ConstantForce>().relativeForce = temp;
				}
			}
			
		}
		else
		{
			if(rigidbody.velocity.z > 0)
			{
				if(GetComponent<ConstantForce>().relativeForce.z < 0)
				{
					Vector3 temp = GetComponent<ConstantForce>().relativeForce;
					temp.z = Mathf.Abs( temp.z );
					GetComponent<ConstantForce>().relativeForce = temp;
				}
			}
			else if(rigidbody.velocity.z < 0)
			{
				if(GetComponent<ConstantForce>().relativeForce.z > 0)
				{
					Vector3 temp = GetComponent<ConstantForce>().relativeForce;
					temp.z *= -1;
					GetComponent<ConstantForce>().relativeForce = temp;
				}
			}
		}
	}
	
	void OnCollisionEnter(Collision a_obj)
	{
		if( a_obj.gameObject.tag == "Player" )
		{
			// Only a sign is passed. It is 1 while the hammer moves toward negative z, and -1
			// otherwise, including when it is at rest.
			float force = -1;
			if(rigidbody.velocity.z < 0)
			{
				force = 1;
			}
			a_obj.gameObject.GetComponent<Player>().BlowPlayerUp( force, false);
			if( m_constantObj )
			{
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectHammer();
			}
		}
	}
}
