/*
 * Places and plays, or stops, the particle system on its own object, and can refuse to play again
 * after one run or while it is still running.
 */
using UnityEngine;

public class ParticleObj : MonoBehaviour
{
		public Vector3 minRot = new Vector3(0f, 0f, 0f);
		public Vector3 maxRot = new Vector3(0f, 360f, 0f);
		public bool m_playOnceOnly = false;
		bool m_hasPlayed = false;

		public void SetActive( bool a_active, Vector3 a_position, Quaternion a_rotation, bool a_randomRotation = false, bool a_pfxIsStopped = false )
		{
				if (a_active == true)
				{
						if (m_playOnceOnly == true && m_hasPlayed == true)
						{
								return;
						}

						// With a_pfxIsStopped set, a call made while the system is still running
						// is ignored and the effect stays where it is.
						if (a_pfxIsStopped == true && particleSystem.isStopped == false)
						{
								return;
						}

						if (a_randomRotation == true)
						{
								// Each axis is drawn between minRot and maxRot; the defaults give
								// only a yaw between 0 and 360 degrees.
								transform.eulerAngles = new Vector3( Random.Range( minRot.x, maxRot.x ), Random.Range( minRot.y, maxRot.y ), Random.Range( minRot.z, maxRot.z ) );
						}
						else
						{
								transform.rotation = a_rotation;
						}
						transform.position = a_position;
						particleSystem.Play(true);
						m_hasPlayed = true;
				}
				else
				{
						particleSystem.Stop(true);
				}
		}
}
