/*
 * Collects players and ObjBlast objects while they are inside this object's trigger, and on
 * Explode pushes each of them away from this object. The explosion runs once: it plays a sound and
 * an effect, then the root object is destroyed in a later Update. OnTriggerEnter and OnTriggerExit
 * keep the list current until the first explosion, and after that the list no longer changes. A
 * player hitting the object's collider calls Explode.
 */
using UnityEngine;
using System.Collections;

public class ObjExplode : MonoBehaviour {
	bool m_hasBeenHit;
	bool m_kill;
	public GameObject m_rootObj;
	public GameObject m_pfxOnHit;
	public bool m_sendPlayerInAllDirections;
	public float m_explosiveForce = 100;
	
	/// <summary>
	/// Holds the objects that entered the trigger and have not left yet. An entry may have been
	/// destroyed since then, which is why Explode skips entries that compare equal to null.
	/// </summary>
	private ArrayList m_objsToEffectOnExplode = new ArrayList();
	private GameObject m_constantObj;

	void Awake()
	{
		m_constantObj = GameObject.FindWithTag("ConstantObj");
	}
	
	void Update ()
	{
		// Only Explode sets m_kill, so the root object is removed in Update and not during the
		// explosion call itself.
		if( m_kill && m_rootObj )
		{
			Destroy( m_rootObj );
		}
	}
	
	public void Explode()
	{
		// Because m_hasBeenHit is set below, repeat calls do nothing, so the blast, sound and
		// effect each happen once.
		if( !m_hasBeenHit )
		{
			if( m_constantObj )
			{
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectExplode();
			}
			
			
			for( int i = 0; i < m_objsToEffectOnExplode.Count; i++ )
			{
				GameObject tempGameObject = m_objsToEffectOnExplode[i] as GameObject;
				if( tempGameObject )
				{
					if( tempGameObject.gameObject.tag == "Player" )
					{
						if( m_sendPlayerInAllDirections )
						{
							if( tempGameObject.GetComponent<Player>() )
							{
								tempGameObject.GetComponent<Player>().BlowPlayerUp( m_explosiveForce, false );
							}
						}
						else
						{
							// Players get a velocity change rather than an impulse, so their mass
							// is ignored. With a force of 100, the player's speed changes by 300
							// in the direction away from this object.
							tempGameObject.rigidbody.AddForce(((tempGameObject.transform.position 
							                                 - transform.position).normalized)*(m_explosiveForce*3), ForceMode.VelocityChange);
						}
					}
					else			
					{
						tempGameObject.rigidbody.AddForce(((tempGameObject.transform.position 
						                                 - transform.position).normalized)*m_explosiveForce, ForceMode.Impulse);
					}
				}
			}
			
			m_kill = true;
			m_hasBeenHit = true;
			
			if( m_pfxOnHit )
			{
				Instantiate( m_pfxOnHit, transform.position, m_pfxOnHit.transform.rotation );		
			}
		}
	}
	
	void OnCollisionEnter(Collision a_obj)
	{
		// The player hitting the object sets it off.
		if( a_obj.gameObject.tag == "Player" )
		{
			Explode();
		}
	}
	
	void OnTriggerEnter(Collider a_obj)
	{
		if( m_hasBeenHit )
			return;
		
		if( a_obj.gameObject.GetComponent<ObjBlast>() || a_obj.gameObject.tag == "Player" )
		{
			m_objsToEffectOnExplode.Add( a_obj.gameObject );
		}
	}

	void OnTriggerExit(Collider a_obj)
	{
		if( m_hasBeenHit )
			return;
		
		if( a_obj.gameObject.GetComponent<ObjBlast>() || a_obj.gameObject.tag == "Player" )
		{
			m_objsToEffectOnExplode.Remove( a_obj.gameObject );
		}
	}
}
