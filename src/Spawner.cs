using UnityEngine;

public class Spawner : MonoBehaviour {

	public float m_spawnTime = 1.0f;
	private float m_spawnTimer = 0.0f;
	public GameObject m_objectToSpawn;
	public bool m_spawnManually = false;
	
	private GameObject m_spawnedObj;
	public bool m_destroySpawnedObjOnRefresh = true;

	// Use this for initialization
	void Start () 
	{
		if(m_spawnManually)
		{
			Spawn();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Manual spawners spawn once in Start, and otherwise only when Spawn is called.
		if(m_spawnManually) return;
		
		m_spawnTimer += 1 * Time.deltaTime;
		
		if(m_spawnTimer > m_spawnTime)
		{
			Spawn();
			m_spawnTimer = 0.0f;
		}
	}
	
	/// <summary>
	/// With m_destroySpawnedObjOnRefresh set, only the latest spawned object stays alive.
	/// </summary>
	public void Spawn()
	{
		if(m_spawnedObj && m_destroySpawnedObjOnRefresh)
		{
			Destroy(m_spawnedObj);
		}
		
		if(m_objectToSpawn)
		{
			m_spawnedObj = Instantiate(m_objectToSpawn, 
				transform.position, 
				m_objectToSpawn.transform.rotation) as GameObject;
		}
	}
}
