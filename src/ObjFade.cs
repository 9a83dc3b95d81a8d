/*
 * Fades the alpha of this renderer's material "_Color" in after a first wait, holds it at full,
 * then fades it out. When the fade-out ends it destroys the object, stops, or starts again from
 * fade-in. EnableFade starts the cycle, and Reset clears every timer and hides the renderer.
 */
using UnityEngine;

public class ObjFade : MonoBehaviour {
	
	float m_timer;
	Color m_color = new Color( 1, 1, 1, 0 );
	
	public float m_alphaStartVal;
	
	float m_timerToWaitTimer;
	public float m_timeToWaitOnInit = 2;
	
	public bool m_fadeInOnceOnly = true;
	
	public bool m_fade = true;
	public float m_changeFadeTimer = 3;
	public float m_fadeInSpeed = 2;
	
	string m_fadeStatus = "FadeIn";
	public bool m_fadeOut = true;
	public bool m_destroyOnFadeOut = true;
	
	public bool m_hideOnFadeInactive = true;
	
	public void EnableFade()
	{
		m_fade = true;
		renderer.enabled = true;
	}
	
	public void Reset()
	{
		m_fade = false;
		renderer.enabled = false;
		m_timerToWaitTimer = 0;
		m_alphaStartVal = 0;
		m_color.a = 0;
		m_timer = 0;
		m_fadeStatus = "FadeIn";
	}
	
	// Use this for initialization
	void Awake () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if( m_fade == false )
		{
			if( m_hideOnFadeInactive && renderer.enabled )
			{
				renderer.enabled = false;
			}
			return;
		}
		
		// Only Reset clears this counter, so the initial wait applies just once after each Reset
		// and not to later cycles.
		m_timerToWaitTimer += 1 * Time.deltaTime;
		if( m_timerToWaitTimer < m_timeToWaitOnInit )
		{
			return;
		}
		
		if( m_fadeStatus == "FadeIn" )
		{
			m_color.a += m_fadeInSpeed * Time.deltaTime;
			if( m_color.a > 1 )
			{
				m_color.a = 1;
				// m_timer only counts once alpha is clamped at 1, so the hold starts after the
				// fade-in ends. For example, a speed of 2 reaches full in half a second, then
				// holds for m_changeFadeTimer seconds.
				m_timer += 1 * Time.deltaTime;
				if( m_timer > m_changeFadeTimer )
				{
					m_fadeStatus = "FadeOut";
				}
			}
		}
		else if( m_fadeStatus == "FadeOut" ) 
		{
			if(m_fadeOut)
			{
				m_color.a -= m_fadeInSpeed * Time.deltaTime;
				if( m_color.a <= 0 )
				{
					m_color.a = 0; 
					if(m_destroyOnFadeOut)
					{
						Destroy(this.gameObject);
					}
				
					if(m_fadeInOnceOnly)
						m_fade = false;
					
					m_timer = 0;
					m_fadeStatus = "FadeIn";
				}
			}
			else
			{
				if(m_destroyOnFadeOut)
				{
					Destroy(this.gameObject);
				}
			}
		}
		
		renderer.material.SetColor("_Color", m_color);
	}
}
