/*
 * Gives this object the m_lowGraphics material when ConstantObj reports that high graphics are
 * off; otherwise the material stays as it is.
 */
using UnityEngine;

public class GraphicsBackground : MonoBehaviour
{
	public Material m_lowGraphics;
	
	private GameObject m_constantObj;
	
	void Awake()
	{
		m_constantObj = GameObject.FindWithTag("ConstantObj");
	}
	
	void Start() 
	{
		if(m_constantObj && m_lowGraphics)
		{
			if(!m_constantObj.GetComponent<ConstantObj>().GetGraphicsAreSetHigh())
			{
				this.renderer.material = m_lowGraphics;
			}
		}
	}
}
