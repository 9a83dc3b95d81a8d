/*
 * Keeps a music object alive across scene loads. It plays its AudioSource while the loaded scene
 * matches an entry of m_scenesToPlayMusic and stops it in any other scene. m_sceneNameContains
 * chooses between an exact match and a substring match, and playback only starts while ConstantObj
 * reports music enabled.
 */
using UnityEngine;

public class ObjMusic : MonoBehaviour {
	
	private GameObject m_constantObj;
	
	public string[] m_scenesToPlayMusic;
	public bool m_sceneNameContains;
	
	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(this.gameObject);
	
		m_constantObj = GameObject.FindWithTag("ConstantObj");
	}
	
	// Update is called once per frame
	void Update () {
		
		if( !audio )
		{
			return;
		}
		
		if( !audio.isPlaying && m_constantObj.GetComponent<ConstantObj>().GetMusicEnabled() )
		{
			for( int i = 0; i < m_scenesToPlayMusic.Length; i++ )
			{
				string tempName = m_scenesToPlayMusic[i];
				
				if( m_sceneNameContains )
				{
					if( Application.loadedLevelName.Contains(tempName) )
					{
						audio.Play();
					}
				}
				else
				{
					if( Application.loadedLevelName == tempName )
					{
						audio.Play();
					}
				}
			}
		}
		// Stays true only when no listed name matches the current scene, and that case stops music
		// that is playing.
		bool canPlayMusicAgain = true;
		for( int i = 0; i < m_scenesToPlayMusic.Length; i++ )
		{
			string tempName = m_scenesToPlayMusic[i];
			
			if( m_sceneNameContains )
			{
				if( Application.loadedLevelName.Contains(tempName) )
				{
					canPlayMusicAgain = false;
					break;
				}	
			}
			else
			{
				if( Application.loadedLevelName == tempName )
				{
					canPlayMusicAgain = false;
					break;
				}	
			}
		}
		
		if( audio.isPlaying && canPlayMusicAgain )
		{
			audio.Stop();
		}
	}
}
