/*
 * Plays one of five effects at a world position chosen by ParticleIndex. Each effect is one object
 * assigned in the inspector that carries a ParticleObj. Because every index maps to that one
 * shared object, a new request moves the same object instead of creating another.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour
{
		public GameObject m_pfxPlayerHit;
		public GameObject m_pfxCrushed;
		public GameObject m_pfxBumped;
		public GameObject m_pfxProjectile1;
		public GameObject m_pfxPlayerVanish;
		GameObject m_player;

		void Start ()
		{
				m_player = GameObject.FindWithTag("Player");
		}
	
		public void ActivatePFX( ParticleIndex a_pfxIndex, Vector3 a_position)
		{
				// An index with no case plays nothing. Each call passes the effect's current
				// rotation with random rotation and the stopped check both off, so only its
				// position changes.
				switch (a_pfxIndex)
				{
						case ParticleIndex.PFX_PLAYER_HIT:
								m_pfxPlayerHit.GetComponent<ParticleObj>().SetActive(true, a_position, m_pfxPlayerHit.transform.rotation, false, false);
								break;
						case ParticleIndex.PFX_CRUSHED:
								m_pfxCrushed.GetComponent<ParticleObj>().SetActive(true, a_position, m_pfxCrushed.transform.rotation, false, false);
								break;
						case ParticleIndex.PFX_BUMPED:
								m_pfxBumped.GetComponent<ParticleObj>().SetActive(true, a_position, m_pfxBumped.transform.rotation, false, false);
								break;
						case ParticleIndex.PFX_PROJECTILE1:
								m_pfxProjectile1.GetComponent<ParticleObj>().SetActive(true, a_position, m_pfxProjectile1.transform.rotation, false, false);
								break;
						case ParticleIndex.PFX_PLAYER_VANISH:
								m_pfxPlayerVanish.GetComponent<ParticleObj>().SetActive(true, a_position, m_pfxPlayerVanish.transform.rotation, false, false);
								break;
				}
		}
}

/// <summary>
/// The effects ParticleManager plays, one shared object each.
/// </summary>
public enum ParticleIndex
{
		PFX_PLAYER_HIT,
		PFX_CRUSHED,
		PFX_BUMPED,
		PFX_PROJECTILE1,
		PFX_PLAYER_VANISH
}
