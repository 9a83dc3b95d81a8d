/*
 * Moves the camera back and forth in local space with iTween, and each finished tween starts the
 * next one through its oncomplete callback. Start first turns off the depth-of-field and bloom
 * effects when ConstantObj reports low graphics, then calls FinishGoBack to begin the loop. In
 * random mode each leg picks a fresh target, ease type and duration.
 */
using UnityEngine;

public class BackgroundCamera : MonoBehaviour 
{
	GameObject m_constantObj;
	
	public bool m_enableMovement = true;
	public bool m_random;
	
	private Vector3 m_goToPosition = new Vector3(0, 0, 0);
	public Vector3 m_goBackPosition = new Vector3(0, 0, 0);
	
	public float m_time = 5;
	
	public float m_randTimeMin = 5;
	public float m_randTimeMax = 10;
	
	public Vector3 m_randMin = new Vector3(0, 0, 0);
	public Vector3 m_randMax = new Vector3(0, 0, 0);
	
	public string m_easeType = "linear";
	/// <summary>
	/// Filled in Awake, and random mode picks one of these nine names for each leg.
	/// </summary>
	private string[] m_easeTypes = new string[9];

	void Awake() 
	{
		m_easeTypes[0] = "easeInOutQuad";
		m_easeTypes[1] = "easeInOutCubic";
		m_easeTypes[2] = "easeInOutQuart";
		m_easeTypes[3] = "easeInOutQuint";
		m_easeTypes[4] = "easeInOutSine";
		m_easeTypes[5] = "easeInOutExpo";
		m_easeTypes[6] = "linear";
		m_easeTypes[7] = "spring";
		m_easeTypes[8] = "easeInOutBack";
		
		// Without random mode, the go-to target stays at the camera's starting local position, so
		// the camera swings between that point and m_goBackPosition.
		m_goToPosition = transform.localPosition;
	}

	// Use this for initialization
	void Start () 
	{
		m_constantObj = GameObject.FindWithTag("ConstantObj");
		
		if(m_constantObj)
		{
			if(!m_constantObj.GetComponent<ConstantObj>().GetGraphicsAreSetHigh())
			{
				if(GetComponent<DepthOfFieldScatter>())
					GetComponent<DepthOfFieldScatter>().enabled = false;
			
				if(GetComponent<BloomAndLensFlares>())	
					GetComponent<BloomAndLensFlares>().enabled = false;
			}
		}
		
		// Starting with FinishGoBack means the first leg heads to m_goBackPosition.
		FinishGoBack();
	}
	
	void FinishGoTo()
	{
		// When movement is off no tween starts, so the back-and-forth chain stops here.
		if(m_enableMovement)
		{
			if(m_random)
			{
				m_goToPosition.x = Random.Range(m_randMin.x, m_randMax.x);
				m_goToPosition.y = Random.Range(m_randMin.y, m_randMax.y);
				m_goToPosition.z = Random.Range(m_randMin.z, m_randMax.z);
				
				// The integer overload excludes its upper bound, so rand falls between 0 and 8 and
				// always indexes the array.
				int rand = Random.Range(0, m_easeTypes.Length);
				m_easeType = m_easeTypes[rand];
				
				m_time = Random.Range(m_randTimeMin, m_randTimeMax);
			}
			
			iTween.MoveTo(gameObject, iTween.Hash(	"name", "moveBack",
													"position", m_goToPosition, 
													"time", m_time, 
													"islocal", true, 
													"easetype", m_easeType,
													"looptype", "none", 
													"oncomplete", "FinishGoBack", 
													"oncompletetarget", gameObject ));	
		}
	}
	
	void FinishGoBack()
	{
		if(m_enableMovement)
		{
			if(m_random)
			{
				m_goBackPosition.x = Random.Range(m_randMin.x, m_randMax.x);
				m_goBackPosition.y = Random.Range(m_randMin.y, m_randMax.y);
				m_goBackPosition.z = Random.Range(m_randMin.z, m_randMax.z);
				
				int rand = Random.Range(0, m_easeTypes.Length);
				m_easeType = m_easeTypes[rand];
				
				m_time = Random.Range(m_randTimeMin, m_randTimeMax);
			}

			iTween.MoveTo(gameObject, iTween.Hash(	"name", "moveTo",
													"position", m_goBackPosition, 
													"time", m_time, 
													"islocal", true, 
													"easetype", m_easeType,
													"looptype", "none", 
													"oncomplete", "FinishGoTo", 
													"oncompletetarget", gameObject ));	
		}
	}
}
