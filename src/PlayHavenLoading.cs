/*
 * Requests content on every launch but the first, because the PlayerPrefs flag is set only after
 * it has been checked.
 */
using UnityEngine;

public class PlayHavenLoading : MonoBehaviour
{
		public PlayHaven.PlayHavenContentRequester m_pHCR;

		void Awake()
		{
				if (m_pHCR)
				{
						if (PlayerPrefs.GetInt("PlayHavenCheck-Loading-OnStart", 0) > 0)
						{
								m_pHCR.Request();
						}
				}

				PlayerPrefs.SetInt("PlayHavenCheck-Loading-OnStart", 1);
		}
}
