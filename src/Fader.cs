/*
 * Hides an object m_fadeOutTimeMax seconds after the player collides with it by turning off its
 * box collider and renderer. It brings the object back m_fadeInTimeMax seconds later. If
 * m_destroyOnFade is set, the object is destroyed instead of hidden.
 */
using UnityEngine;

public class Fader : MonoBehaviour
{
	public float m_fadeOutTimeMax = 1.5f;
	public float m_fadeInTimeMax = 1.5f;
	
	private float m_fadeOutTime;
	private bool m_fadeOut = false;
	private float m_fadeInTime;
	private bool m_fadeIn = false;
	
	public bool m_destroyOnFade = false;
	
	void Update()
	{
		if(m_fadeOut)
		{
			m_fadeOutTime += 1.0f * Time.deltaTime;
			
			if(m_fadeOutTime >= m_fadeOutTimeMax)
			{
				Hide();
			}
		}
		
		if(m_fadeIn)
		{
			m_fadeInTime += 1.0f * Time.deltaTime;
			
			if(m_fadeInTime >= m_fadeInTimeMax)
			{
				Show();
			}
		}
	}
	
	void OnCollisionEnter(Collision a_collision)
	{
		if(a_collision.gameObject.tag == "Player")
		{
			// Touching it again during the countdown does not restart it, because m_fadeOutTime is
			// reset only in Show.
			m_fadeOut = true;
		}
	}
	
	void Hide()
	{
		if(m_destroyOnFade)
		{
			Destroy(this.gameObject);
		}
		
		m_fadeInTime = 0.0f;
		GetComponent<BoxCollider>().enabled = false;
		transform.renderer.enabled = false;
		m_fadeOut = false;
		m_fadeIn = true;
	}
	
	void Show()
	{
		m_fadeOutTime = 0.0f;
		GetComponent<BoxCollider>().enabled = true;
		transform.renderer.enabled = true;
		m_fadeIn = false;
	}
}
