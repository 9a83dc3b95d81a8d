/*
 * Moves the player's rigidbody in response to swipes and ends the round on certain triggers.
 * Contact with anything not tagged Side lets Move accept input. Move replaces the current motion
 * with a force along the swipe, and its cap is higher while the touching list is not empty.
 * Collisions and triggers play effects and sounds through the tagged ParticleManager and
 * ConstantObj. Reset or Finish triggers, or BlowPlayerUp with disappear, set game over; after that
 * most handlers return early and the object is destroyed when the kill timer runs out. Until then
 * the follow cameras keep a fixed offset every frame.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour
{
		public float m_force = 1f;
		public GameObject m_followCamera;
		public GameObject m_followCameraBackground;
		/// <summary>
		/// Places the cameras 3 units above the player and 10 units behind it along negative z.
		/// </summary>
		Vector3 m_followCameraOffsetPos = new Vector3( 0f, 3f, -10f );
		float m_previousPower = 0f;
		public float m_powerMultiplyer = 2.5f;
		float m_powerCap = 1000f;
		/// <summary>
		/// Added to m_powerCap while touching objects, so the cap becomes 2000 instead of 1000.
		/// </summary>
		float m_powerTouchingCap = 1000f;
		/// <summary>
		/// Per-axis limit that CapVelocity uses for both linear and angular velocity.
		/// </summary>
		Vector3 m_velocityCap = new Vector3( 11f, 11f, 11f );
		/// <summary>
		/// Starts true, so Stop does nothing until a collision stay clears it.
		/// </summary>
		bool m_stopped = true;
		ArrayList m_touchingObjects = new ArrayList();
		/// <summary>
		/// Set by OnCollisionStay and cleared by any OnCollisionExit; Move is ignored while this is
		/// false.
		/// </summary>
		bool m_takeInput = false;
		bool m_takeInputPrevious = false;
		float m_killTimer = 3.5f;
		bool m_gameOver = false;
		bool m_kill = false;
		GameObject m_gameplayController = null;
		GameObject m_UITutorialSwiping = null;
		GameObject m_particleManager = null;
		GameObject m_constantObj = null;

		void GameOver()
		{
				m_kill = true;
				m_gameOver = true;
		}

		void Awake()
		{
				m_gameplayController = GameObject.FindWithTag ("Gameplay");
				m_UITutorialSwiping = GameObject.FindWithTag("UITutorialSwiping");
				m_particleManager = GameObject.FindWithTag("ParticleManager");
				m_constantObj = GameObject.FindWithTag("ConstantObj");

				if (m_followCamera != null)
				{
						m_followCamera.transform.position = transform.position + m_followCameraOffsetPos;
				}
				if (m_followCameraBackground != null)
				{
						m_followCameraBackground.transform.position = transform.position + m_followCameraOffsetPos;
				}
		}

		void Update()
		{
				if (m_gameOver == true && m_kill == true )
				{
						// The timer counts down only after GameOver. Once it drops below zero the
						// object is destroyed, 3.5 seconds after game over.
						m_killTimer -= Time.deltaTime;

						if (m_killTimer < 0f )
						{
								Destroy(gameObject);
						}
				}
				if (m_gameOver == true )
				{
						return;
				}

				if (m_followCamera != null)
				{
						m_followCamera.transform.position = transform.position + m_followCameraOffsetPos;
				}
				if (m_followCameraBackground != null)
				{
						m_followCameraBackground.transform.position = transform.position + m_followCameraOffsetPos;
				}

				// Velocity is clamped only on frames where contact, as seen through m_takeInput,
				// has just begun or just ended.
				if (m_takeInput != m_takeInputPrevious)
				{
						CapVelocity();
				}
				m_takeInputPrevious = m_takeInput;
		}

		/// <summary>
		/// Clamps each component on its own, so the direction can change: a velocity of (15, -20,
		/// 3) becomes (11, -11, 3). Angular velocity is clamped to the same limits.
		/// </summary>
		void CapVelocity()
		{
				Vector3 vel = transform.rigidbody.velocity;

				if( transform.rigidbody.velocity.x > m_velocityCap.x )
				{
						vel.x = m_velocityCap.x;
				}

				if( transform.rigidbody.velocity.x < -m_velocityCap.x )
				{
						vel.x = -m_velocityCap.x;
				}

				if( transform.rigidbody.velocity.y > m_velocityCap.y )
				{
						vel.y = m_velocityCap.y;
				}

				if( transform.rigidbody.velocity.y < -m_velocityCap.y )
				{
						vel.y = -m_velocityCap.y;
				}

				if( transform.rigidbody.velocity.z > m_velocityCap.z )
				{
						vel.z = m_velocityCap.z;
				}

				if( transform.rigidbody.velocity.z < -m_velocityCap.z )
				{
						vel.z = -m_velocityCap.z;
				}

				transform.rigidbody.velocity = vel;



				Vector3 angVel = transform.rigidbody.angularVelocity;

				if( transform.rigidbody.angularVelocity.x > m_velocityCap.x )
				{
						angVel.x = m_velocityCap.x;
				}
				
				if( transform.rigidbody.angularVelocity.x < -m_velocityCap.x )
				{
						angVel.x = -m_velocityCap.x;
				}
				
				if( transform.rigidbody.angularVelocity.y > m_velocityCap.y )
				{
						angVel.y = m_velocityCap.y;
				}
				
				if( transform.rigidbody.angularVelocity.y < -m_velocityCap.y )
				{
						angVel.y = -m_velocityCap.y;
				}
				
				if( transform.rigidbody.angularVelocity.z > m_velocityCap.z )
				{
						angVel.z = m_velocityCap.z;
				}
				
				if( transform.rigidbody.angularVelocity.z < -m_velocityCap.z )
				{
						angVel.z = -m_velocityCap.z;
				}

				transform.rigidbody.angularVelocity = angVel;
		}

		public void Move( Vector3 a_direction )
		{
				if( m_gameOver == true )
				{
						return;
				}

				if (m_takeInput == false)
				{
						return;
				}

				// Power scales with swipe length. A swipe of magnitude 300 gives 750. A swipe of
				// 600 gives 1500, which is cut to 1000 in the air but kept while touching objects,
				// where the cap is 2000.
				float power = ( a_direction.magnitude * m_powerMultiplyer );
				if (IsTouchingObjects() == true)
				{
						if (power > (m_powerCap + m_powerTouchingCap))
						{
								power = (m_powerCap + m_powerTouchingCap);
						}
				}
				else
				{
						if (power > m_powerCap)
						{
								power = m_powerCap;
						}
				}

				// Existing motion is cleared first, so each swipe sets the new direction whatever
				// the momentum was.
				transform.rigidbody.velocity = new Vector3( 0f, 0f, 0f ); 
				transform.rigidbody.angularVelocity = new Vector3( 0f, 0f, 0f ); 
				transform.rigidbody.AddForce(a_direction.normalized * power );
				// Kept for OnCollisionEnter, which plays the hit effect only if the last swipe was
				// above 300.
				m_previousPower = power;

				if (m_gameplayController != null)
				{
						m_gameplayController.GetComponent<Gameplay>().IncBallThrown();
				}

				// Tutorial
				if (m_UITutorialSwiping != null)
				{
						m_UITutorialSwiping.GetComponent<UITutorialSwiping>().SendInput("Move", power, a_direction);
				}
		}

		public void Stop()
		{
				if( m_gameOver == true )
				{
						return;
				}

				if (m_stopped == true)
				{
						return;
				}
				
				m_stopped = true;
				transform.rigidbody.velocity = new Vector3( 0f, 0f, 0f ); 
				transform.rigidbody.angularVelocity = new Vector3( 0f, 0f, 0f ); 

				// Tutorial
				if (m_UITutorialSwiping != null)
				{
						// The velocity passed here has just been set to zero.
						m_UITutorialSwiping.GetComponent<UITutorialSwiping>().SendInput("Stop", 0f, transform.rigidbody.velocity);
				}
		}
		
		void OnCollisionStay( Collision a_obj )
		{
				if( m_gameOver == true )
				{
						return;
				}

				// Contact with anything not tagged Side enables input and marks the player as
				// moving, so the next Stop takes effect.
				if( a_obj.gameObject.tag != "Side")
				{
						if( a_obj.gameObject.tag != "BlastController")
						{
						}
						m_takeInput = true;
						m_stopped = false;
				}
		}
		
		void OnCollisionEnter( Collision a_obj )
		{
				if( m_gameOver == true )
				{
						return;
				}

				// BlastController objects are never counted as touching, so they don't raise the
				// power cap.
				if( a_obj.gameObject.tag != "BlastController" )
				{
						m_touchingObjects.Add( a_obj.gameObject );
				}

				if( a_obj.gameObject.layer == 8 ||
						a_obj.gameObject.layer == 9 ||
						a_obj.gameObject.layer == 11 )
				{
						// The effect needs a last swipe power above 300 and appears at the first
						// contact point; the sound plays on every collision with these layers.
						if (m_particleManager != null && m_previousPower > 300f)
						{
								m_particleManager.GetComponent<ParticleManager>().ActivatePFX(ParticleIndex.PFX_PLAYER_HIT, a_obj.contacts[0].point);
						}

						if (m_constantObj != null)
						{
								m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectPop();
						}
				}
		}
		
		void OnCollisionExit( Collision a_obj )
		{
				if( m_gameOver == true )
				{
						return;
				}

				// Any exit clears input even if other contacts remain; the next OnCollisionStay
				// sets it again.
				m_takeInput = false;

				if( a_obj.gameObject.tag != "BlastController" )
				{
						m_touchingObjects.Remove( a_obj.gameObject );
				}
		}
		
		void OnTriggerEnter( Collider a_obj )
		{
				if( m_gameplayController != null )
				{
						// Reset ends the round with a last argument of false and leaves the player
						// visible, while Finish below passes true and hides the renderer and
						// collider first.
						if (a_obj.gameObject.tag == "Reset")
						{
								m_gameplayController.GetComponent<Gameplay>().SetGameOver(true, true, false);
						}
				}
		
				if( a_obj.gameObject.tag == "Reset" )
				{
						GameOver();
						if (m_constantObj != null)
						{
								m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBananaPeel();
						}
				}
				
				if( m_gameplayController != null )
				{
						if (a_obj.gameObject.tag == "Finish")
						{
								if( m_particleManager != null )
								{
										m_particleManager.GetComponent<ParticleManager>().ActivatePFX(ParticleIndex.PFX_PLAYER_VANISH, transform.position);
								}
								renderer.enabled = false;
								collider.enabled = false;
								GameOver();
								m_gameplayController.GetComponent<Gameplay>().SetGameOver(true, true, true);
								if (m_constantObj != null)
								{
										m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectFinish();
								}
						}
				}
		
				// Wind zones are given this object on entry, and OnTriggerExit removes it again.
				if( a_obj.gameObject.tag == "Wind" )
				{
						a_obj.gameObject.GetComponent<ObjWind>().AddToWindObjects( gameObject );
				}
				
				if( a_obj.gameObject.tag == "Star" )
				{
						a_obj.gameObject.GetComponent<Star>().Hit();
				}
		}
		
		void OnTriggerExit( Collider a_obj )
		{
				if( a_obj.gameObject.tag == "Wind" )
				{
						a_obj.gameObject.GetComponent<ObjWind>().RemoveToWindObjects( gameObject );
				}
		}
		
		public void BlowPlayerUp( float a_direction = 1f, bool disappear = false )
		{
				if(m_gameOver == true )
				{
						return;
				}

				// Disappearing hides the renderer but leaves the collider on, unlike Finish.
				if (disappear == true)
				{
						if ( m_particleManager != null )
						{
								m_particleManager.GetComponent<ParticleManager>().ActivatePFX(ParticleIndex.PFX_CRUSHED, transform.position);
						}
						renderer.enabled = false;
						GameOver();
						if (m_gameplayController != null)
						{
								m_gameplayController.GetComponent<Gameplay>().SetGameOver(true, true, false);
						}
				}
				else
				{
						if ( m_particleManager != null)
						{
								m_particleManager.GetComponent<ParticleManager>().ActivatePFX(ParticleIndex.PFX_BUMPED, transform.position);
						}
						// VelocityChange ignores mass. The default direction of 1 adds 3.5 units
						// per second backward along negative z and 3.5 upward; a direction of -1
						// pushes forward instead.
						rigidbody.AddForce(Vector3.back * (3.5f * (a_direction)), ForceMode.VelocityChange );
						rigidbody.AddForce(Vector3.up * 3.5f, ForceMode.VelocityChange );
				}
		}

		/// <summary>
		/// True while any non-BlastController object added in OnCollisionEnter has not yet left.
		/// </summary>
		public bool IsTouchingObjects()
		{
				if (m_touchingObjects.Count == 0)
				{
						return false;
				}

				return true;
		}
}
