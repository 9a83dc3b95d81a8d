/*
 * Plays the projectile effect at the first contact point whenever this object hits a Player-tagged
 * object, and registers itself with wind zones while it is inside them.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
		GameObject m_particleManager = null;

		void Awake()
		{
				m_particleManager = GameObject.FindWithTag ("ParticleManager");
		}

		void OnCollisionEnter( Collision a_obj )
		{
				if (a_obj.gameObject.tag == "Player")
				{
						if (m_particleManager != null)
						{
								m_particleManager.GetComponent<ParticleManager>().ActivatePFX(ParticleIndex.PFX_PROJECTILE1, a_obj.contacts[0].point);
						}
				}
		}

		void OnTriggerEnter( Collider a_obj )
		{
				if( a_obj.gameObject.tag == "Wind" )
				{
						a_obj.gameObject.GetComponent<ObjWind>().AddToWindObjects( gameObject );
				}
		}
		
		void OnTriggerExit( Collider a_obj )
		{
				// Undoes the registration made in OnTriggerEnter.
				if( a_obj.gameObject.tag == "Wind" )
				{
						a_obj.gameObject.GetComponent<ObjWind>().RemoveToWindObjects( gameObject );
				}
		}
}
