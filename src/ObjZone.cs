/*
 * Tracks whether zone m_zoneNum is locked by asking the LevelController. It checks at Start and
 * then on every FixedUpdate until the zone unlocks, and removes the lock icon at that point. A
 * coming-soon zone loses its icon in Awake but stays locked until the controller reports it
 * unlocked.
 */
using UnityEngine;

public class ObjZone : MonoBehaviour {
	
	private GameObject m_levelController;
	public int m_zoneNum = 1;
	
	public GameObject m_lockIcon;
	private bool m_locked = true;
	
	public bool m_comingSoon = false;
	public bool IsLocked()
	{
		return m_locked;
	}
	
	// Use this for initialization
	void Awake () {
		m_levelController = GameObject.FindWithTag("LevelController");
		if( m_comingSoon == true && m_lockIcon )
		{
			Destroy( m_lockIcon );
		}
	}
	
	void Start () 
	{
		if( m_levelController && 
		 	m_levelController.GetComponent<LevelController>().IsZoneUnlocked( m_zoneNum ) ) 
		{
			if( m_lockIcon )
			{
				Destroy( m_lockIcon );
			}
			m_locked = false;
		}
	}
	
	void FixedUpdate () {
		if( m_levelController && m_locked )
		{
			if( m_levelController.GetComponent<LevelController>().IsZoneUnlocked( m_zoneNum ) )
			{
				if( m_lockIcon )
				{
					Destroy( m_lockIcon );
				}
				m_locked = false;
			}
		}
	}
}
