/*
 * Destroys this object at start when a ConstantObj is found and reports that high graphics are
 * off.
 */
using UnityEngine;

public class GraphicsLighting : MonoBehaviour
{
	private GameObject m_constantObj;
	
	void Awake()
	{
		m_constantObj = GameObject.FindWithTag("ConstantObj");
	}
	
	void Start() 
	{
		if(m_constantObj)
		{
			if(!m_constantObj.GetComponent<ConstantObj>().GetGraphicsAreSetHigh())
			{
				Destroy(this.gameObject);
			}
		}
	}
}
