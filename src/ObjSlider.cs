/*
 * Moves m_objSlider back and forth with iTween between its start position and that position plus
 * m_objSliderEndPos. It waits m_start seconds before the first move and m_timeToTransition seconds
 * between moves. The countdown runs only while m_transitionActive is set, and m_transitionSlide
 * picks the direction. The completion callbacks SlideFinished and ResetSlide turn the countdown
 * back on and flip the direction.
 */
using UnityEngine;

public class ObjSlider : MonoBehaviour {

	private float m_timeToTransitionTimer;
	public float m_timeToTransition = 2;
	
	private float m_startTimer;
	public float m_time = 1;
	public float m_start = 1;
	
	private bool m_transitionActive = true;
	private bool m_transitionSlide = true;
	
	public GameObject m_objSlider;
	
	private Vector3 m_objSliderStartPos = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// Used as an offset added to the recorded start position, not as an absolute target.
	/// </summary>
	public Vector3 m_objSliderEndPos = new Vector3(0f, 0f, 0f);
	public string m_easeType = "linear";
	// Use this for initialization
	void Start () {
		m_objSliderStartPos = m_objSlider.gameObject.transform.position;
		m_timeToTransitionTimer = m_timeToTransition;
	}
	
	// Update is called once per frame
	void Update () {

		m_startTimer += Time.deltaTime;
		if( m_startTimer < m_start )
		{
			return;
		}

		if( m_transitionActive )
		{
			m_timeToTransitionTimer -= Time.deltaTime;
			if( m_timeToTransitionTimer < 0 )
			{
				// Clearing m_transitionActive pauses the countdown until the tween's completion
				// callback turns it back on, so a new move cannot begin while one is running.
				m_timeToTransitionTimer = m_timeToTransition;
				m_transitionActive = false;
				if( !m_transitionSlide )
				{
					iTween.MoveTo(m_objSlider, 
					              iTween.Hash("name","m_objSlider","position",m_objSliderStartPos,"time",m_time,
					              "islocal",false,"looptype","none", "easetype",m_easeType,
					              "oncomplete","ResetSlide","oncompletetarget",gameObject));		
				}
				else
				{
					iTween.MoveTo(m_objSlider, 
					              iTween.Hash("name","m_objSlider","position",m_objSliderStartPos + m_objSliderEndPos,"time",m_time,
					              "islocal",false,"looptype","none", "easetype",m_easeType,
					              "oncomplete","SlideFinished","oncompletetarget",gameObject));
				}
	           }
		} 
	}
	
	void SlideFinished()
	{
		m_transitionActive = true;
		m_transitionSlide = false;
	}
	
	void ResetSlide()
	{
		m_transitionActive = true;
		m_transitionSlide = true;
	}

}
