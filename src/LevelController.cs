using UnityEngine;

/// <summary>
/// Current zone and level, kept across scene loads, and the unlock status of zones and levels as
/// stored in EncryptedPlayerPrefs. Zones and levels are numbered from 1; zone 1 and level 1 of
/// every zone are always unlocked.
/// </summary>
public class LevelController : MonoBehaviour
{
	public int m_currentZone = 1;
	public int m_currentLevelNum = 1;
	public int[] m_levelsPerZone = {20, 20, 20};
	
	private bool[] m_zoneUnlocked = new bool[0];
	private bool[] m_levelUnlocked = new bool[0];
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		GetAllZoneStatus();
		GetAllLevelStatus();
	}
	
	public void GetAllZoneStatus()
	{
		m_zoneUnlocked = new bool[m_levelsPerZone.Length];
		for(int i = 0; i < m_zoneUnlocked.Length; i++)
		{
			m_zoneUnlocked[i] = i == 0 || EncryptedPlayerPrefs.GetInt("zone" + (i + 1) + "unlocked", 0) == 1;
		}
	}
	
	/// <summary>
	/// Reads the levels of the current zone.
	/// </summary>
	public void GetAllLevelStatus()
	{
		m_levelUnlocked = new bool[GetNumOfLevelsForZone(m_currentZone)];
		for(int i = 0; i < m_levelUnlocked.Length; i++)
		{
			m_levelUnlocked[i] = i == 0 || EncryptedPlayerPrefs.GetInt("zone" + m_currentZone + "level" + (i + 1) + "unlocked", 0) == 1;
		}
	}
	
	public bool IsZoneUnlocked(int a_zone)
	{
		return m_zoneUnlocked[a_zone - 1];
	}
	
	public int GetNumOfLevelsForZone(int a_zone)
	{
		return m_levelsPerZone[a_zone - 1];
	}
	
	public bool IsLevelUnlocked(int a_level)
	{
		return a_level >= 1 && a_level <= m_levelUnlocked.Length && m_levelUnlocked[a_level - 1];
	}
	
	/// <summary>
	/// The level after the current one when it exists and is unlocked, else -1.
	/// </summary>
	public int GetNextLevelNum()
	{
		if(IsLevelUnlocked(m_currentLevelNum + 1))
		{
			return m_currentLevelNum + 1;
		}
		return -1;
	}
	
	public void UnlockNextLevel()
	{
		if(m_currentLevelNum + 1 <= GetNumOfLevelsForZone(m_currentZone))
		{
			EncryptedPlayerPrefs.SetInt("zone" + m_currentZone + "level" + (m_currentLevelNum + 1) + "unlocked", 1);
			GetAllLevelStatus();
		}
	}
}
