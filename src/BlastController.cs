/*
 * Tracks the blast objects registered in the level and, just over one second after the last one is
 * released, shows the results panel once as a passed level. Objects that carry ObjBlast and
 * collide with this one are told they have fallen.
 */
using UnityEngine;
using System.Collections;

public class BlastController : MonoBehaviour 
{
	private bool m_noBlastObjectsLeft = false;
	
	private ArrayList m_blastObjs = new ArrayList();
	
	private GameObject m_UIResultsObj;
	
	private bool m_showUIResults = true;
	
	private float m_gameOverTimer = 0.0f;
	private float m_gameOverTimerMax = 1.0f;

	void Awake () 
	{
		m_UIResultsObj = GameObject.FindWithTag("UIResults");
	}
	
	void Start () 
	{

	}
	
	void Update () 
	{
		// Once no blast object is left, the results show once as a passed level.
		if(m_noBlastObjectsLeft && m_showUIResults)
		{
			m_gameOverTimer += Time.deltaTime;
			// If no UIResults object was found, the timer keeps running and the results never
			// show.
			if(m_gameOverTimer > m_gameOverTimerMax && m_UIResultsObj)
			{
				m_showUIResults = false;
				m_UIResultsObj.GetComponent<UIResults>().Enable(true);
				m_UIResultsObj.GetComponent<UIResults>().UpdateResults(true);
			}
		}
	}
	
	public void RegisterBlastObj(GameObject a_obj)
	{
		m_blastObjs.Add(a_obj);	
	}
	
	public void ReleaseBlastObj(GameObject a_obj)
	{
		// Each Remove takes out only one entry, so an object registered twice needs two releases
		// before the count reaches zero.
		m_blastObjs.Remove(a_obj);

		if(m_blastObjs.Count <= 0)
		{
			m_noBlastObjectsLeft = true;	
		}
	}
	
	void OnCollisionEnter(Collision a_obj)
	{
		if(a_obj.gameObject.GetComponent<ObjBlast>())
		{		
			a_obj.gameObject.GetComponent<ObjBlast>().HasFallen();
		}
	}
}
