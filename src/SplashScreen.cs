using UnityEngine;

public class SplashScreen : MonoBehaviour {

	public bool m_enableCursor = false;
	
	public string m_nextScene = string.Empty;
	
	private float m_timer = 0.0f;
	public float m_nextSceneTimer = 3.0f;
	
	private bool m_fade = true;
	public bool m_fadeInOnceOnly = true;
	private Color m_color = new Color(1.0f, 1.0f, 1.0f, 0.0f);	
	
	public float m_fadeInSpeed = 2.0f;
	public float m_alphaStartVal = 0.0f;
	
	private string m_fadeStatus = "FadeIn";
	
	public float m_timeToWaitOnInit = 2.0f;
	private float m_timerToWaitTimer = 0.0f;
	
	public GameObject m_loadingText;
	
	public bool m_fadeOut = true;

	// Use this for initialization
	void Awake () 
	{
		m_color = renderer.material.GetColor("_Color");
		m_color.a = m_alphaStartVal;
		renderer.material.SetColor("_Color", m_color);
		
		Screen.showCursor = m_enableCursor;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_fade == false) return;
		
		m_timerToWaitTimer += 1.0f * Time.deltaTime;
		// Keeps the start alpha for m_timeToWaitOnInit seconds before any fading.
		if(m_timerToWaitTimer < m_timeToWaitOnInit) return;
		
		if(m_fadeStatus == "FadeIn")
		{
			m_color.a += m_fadeInSpeed * Time.deltaTime;
			
			// m_timer only advances while fully opaque, so m_nextSceneTimer counts from the end of
			// the fade-in.
			if(m_color.a > 1.0)
			{
				m_color.a = 1.0f;
									
				m_timer += 1.0f * Time.deltaTime;
				
				if(m_timer > m_nextSceneTimer)
				{
					m_fadeStatus = "FadeOut";	
				}
			}
		}
		else if(m_fadeStatus == "FadeOut")
		{
			if(m_fadeOut)
			{
				m_color.a -= m_fadeInSpeed * Time.deltaTime;
				
				if(m_color.a <= 0.0f)
				{
					m_color.a = 0.0f;
			
					if(m_nextScene != string.Empty)
					{
						Application.LoadLevel(m_nextScene);
						return;
					}
	
					if(m_fadeInOnceOnly)
					{
						m_fade = false;	
					}
					
					// With no next scene, the fade starts over unless m_fadeInOnceOnly stops it.
					m_fadeStatus = "FadeIn";
				}
			}
			else 
			{
				// Without m_fadeOut, the scene loads as soon as the hold ends and m_loadingText is
				// shown. With no next scene it stays opaque in FadeOut.
				if(m_nextScene != string.Empty)
				{
					if(m_loadingText)
					{
						m_loadingText.renderer.enabled = true;
					}
					
					Application.LoadLevel(m_nextScene);
					return;
				}	
			}
		}
		
		renderer.material.SetColor("_Color", m_color);
	}
}
