using UnityEngine;

public class Star : MonoBehaviour 
{	
	private GameObject m_gameplayController;
	private GameObject m_levelController;
	private GameObject m_constantObj;
	
	public GameObject m_pfxOnHit;
	public GameObject m_pfxOnHit2;	
	
	public Material m_materialNormalRes;
	
	public GameObject m_pfxShine;
	private float m_shineTime = 0.0f;
	private float m_shineTimer = 0.0f;
	Vector2 m_shineTimeMinMax = new Vector2(1.0f, 8.0f);
	
	void Awake()
	{
		m_gameplayController = GameObject.FindWithTag("Gameplay");
		m_levelController = GameObject.FindWithTag("LevelController");
		m_constantObj = GameObject.FindWithTag("ConstantObj");		
		
		// Swaps to the normal-resolution material only when ConstantObj reports low graphics. If
		// ConstantObj is not found, the prefab material stays.
		if(m_constantObj && m_materialNormalRes && gameObject.renderer &&
			m_constantObj.GetComponent<ConstantObj>().GetGraphicsAreSetHigh() == false) 
		{
			gameObject.renderer.material = m_materialNormalRes;
		}
		
		// Each shine waits a random 1 to 8 seconds, drawn again after every shine.
		m_shineTime = Random.Range(m_shineTimeMinMax.x, m_shineTimeMinMax.y);
	}
	
	void Update()
	{
		m_shineTimer += Time.deltaTime;
		
		if(m_shineTimer > m_shineTime)
		{
			Vector3 pos = transform.position;
			pos.y += 0.5f;
			
			if(m_pfxShine)
			{
				Instantiate(m_pfxShine, pos, m_pfxShine.transform.rotation);
			}
			
			m_shineTime = Random.Range(m_shineTimeMinMax.x, m_shineTimeMinMax.y);
			
			m_shineTimer = 0.0f;
		}
	}
	
	/// <summary>
	/// Plays both hit effects and the sound, counts the star with Gameplay, then destroys this
	/// object.
	/// </summary>
	public void Hit()
	{
		if(m_pfxOnHit)
		{
			Instantiate(m_pfxOnHit, transform.position, 
				m_pfxOnHit.transform.rotation);
		}
		
		if(m_pfxOnHit2)
		{
			Instantiate(m_pfxOnHit2,
				new Vector3(transform.position.x, 
				            transform.position.y + 0.4f,
				            transform.position.z), 
				m_pfxOnHit2.transform.rotation);
		}
		
		if(m_constantObj)
		{
			m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectStar();
		}
		
		if(m_gameplayController)
		{
			m_gameplayController.GetComponent<Gameplay>().IncStarHitCount();
		}
		
		// destroy
		Destroy(gameObject);
	}
}
