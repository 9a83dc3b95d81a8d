using UnityEngine;

/// <summary>
/// Kept across scene loads: sound effects, music pause, the graphics setting, the replay count that
/// tells a stuck player, the frame-rate measure for the slow-game tip, and scene loading.
/// </summary>
public class ConstantObj : MonoBehaviour
{
	public GameObject m_soundBtn;
	public GameObject m_soundPop;
	public GameObject m_soundBananaPeel;
	public GameObject m_soundFinish;
	public GameObject m_soundStar;
	public GameObject m_soundSwipe;
	public GameObject m_soundExplode;
	public GameObject m_soundHammer;
	public GameObject m_soundElevatorReady;
	public GameObject m_soundCannon;
	public GameObject m_music;
	
	public bool m_musicEnabled = true;
	public bool m_effectsEnabled = true;
	/// <summary>
	/// Replays of the same scene in a row that make the player count as stuck.
	/// </summary>
	public int m_replyBtnHitsStuck = 3;
	/// <summary>
	/// Below this many frames a second, with high graphics, the slow-game tip shows.
	/// </summary>
	public float m_fpsBad = 20.0f;
	
	private bool m_musicPaused = false;
	private string m_replyLevelName = string.Empty;
	private int m_replyBtnHits = 0;
	private float m_fps = 60.0f;
	private int m_fpsFrames = 0;
	private float m_fpsTimer = 0.0f;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	void Update()
	{
		// Paused frames are not counted.
		if(Time.deltaTime <= 0.0f)
		{
			return;
		}
		m_fpsFrames++;
		m_fpsTimer += Time.deltaTime;
		if(m_fpsTimer >= 1.0f)
		{
			m_fps = m_fpsFrames / m_fpsTimer;
			m_fpsFrames = 0;
			m_fpsTimer = 0.0f;
		}
	}
	
	void PlaySoundEffect(GameObject a_sound)
	{
		if(m_effectsEnabled && a_sound)
		{
			a_sound.audio.Play();
		}
	}
	
	public void PlaySoundEffectBtn() {PlaySoundEffect(m_soundBtn);}
	public void PlaySoundEffectPop() {PlaySoundEffect(m_soundPop);}
	public void PlaySoundEffectBananaPeel() {PlaySoundEffect(m_soundBananaPeel);}
	public void PlaySoundEffectFinish() {PlaySoundEffect(m_soundFinish);}
	public void PlaySoundEffectStar() {PlaySoundEffect(m_soundStar);}
	public void PlaySoundEffectSwipe() {PlaySoundEffect(m_soundSwipe);}
	public void PlaySoundEffectExplode() {PlaySoundEffect(m_soundExplode);}
	public void PlaySoundEffectHammer() {PlaySoundEffect(m_soundHammer);}
	public void PlaySoundEffectElevatorReady() {PlaySoundEffect(m_soundElevatorReady);}
	public void PlaySoundEffectCannon() {PlaySoundEffect(m_soundCannon);}
	
	public bool GetEffectsEnabled() {return m_effectsEnabled;}
	
	/// <summary>
	/// A paused music stays off until PauseMusic(false), so ObjMusic does not start it again.
	/// </summary>
	public bool GetMusicEnabled() {return m_musicEnabled && !m_musicPaused;}
	
	public void PauseMusic(bool a_pause)
	{
		m_musicPaused = a_pause;
		if(a_pause && m_music)
		{
			m_music.audio.Pause();
		}
	}
	
	public bool GetGraphicsAreSetHigh()
	{
		return PlayerPrefs.GetInt("GraphicsHigh", 1) == 1;
	}
	
	public void SetGraphicsToHigh(bool a_high)
	{
		PlayerPrefs.SetInt("GraphicsHigh", a_high ? 1 : 0);
	}
	
	public bool GetFPSBadDoShow()
	{
		return GetGraphicsAreSetHigh() && m_fps < m_fpsBad;
	}
	
	/// <summary>
	/// Counts replays of the same scene in a row; another name starts the count again.
	/// </summary>
	public void IncReplyBtnHits(string a_levelName)
	{
		if(a_levelName != m_replyLevelName)
		{
			m_replyLevelName = a_levelName;
			m_replyBtnHits = 0;
		}
		m_replyBtnHits++;
	}
	
	public bool IsPlayerStuck()
	{
		return m_replyBtnHits >= m_replyBtnHitsStuck;
	}
	
	public void ResetIsPlayerStuck()
	{
		m_replyBtnHits = 0;
	}
	
	/// <summary>
	/// a_fromMenu changes nothing here.
	/// </summary>
	public void LoadLevel(string a_levelName, bool a_fromMenu)
	{
		Application.LoadLevel(a_levelName);
	}
}
