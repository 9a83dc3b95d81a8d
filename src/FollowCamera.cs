/*
 * Keeps this camera at a fixed offset from a target every frame. Enable snaps it into place at
 * once, and the camera switches itself off once the target is destroyed or cleared.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
	private GameObject m_followObj;
	private Vector3 m_offsetPos = new Vector3(0.0f, 0.0f, 0.0f);
	
	public void Enable(GameObject a_followObj, Vector3 a_offset)
	{
		GetComponent<Camera>().enabled = true;
		m_followObj = a_followObj;
		m_offsetPos = a_offset;
		transform.position = m_followObj.transform.position + m_offsetPos;
	}
	
	public void Disable()
	{
		GetComponent<Camera>().enabled = false;
		m_followObj = null;
	}
	
	void Update()
	{
		if(m_followObj)
		{
			transform.position = m_followObj.transform.position + m_offsetPos;
		}
		else if(GetComponent<Camera>().enabled)
		{
			Disable();
		}
	}
}
