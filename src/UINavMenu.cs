using UnityEngine;


/// <summary>
/// In-level navigation: home, m_btnReply, levels and next. Each plays the button sound, then loads
/// a scene through ConstantObj.
/// </summary>
public class UINavMenu : MonoBehaviour 
{
	public GameObject m_btnHome;
	public GameObject m_btnReply;
	public GameObject m_btnLevels;
	public GameObject m_btnNext;
		
	private GameObject m_gameplayController;
	private GameObject m_levelController;
	private GameObject m_constantObj;
	
	// Use this for initialization
	void Start () 
	{
		m_gameplayController = GameObject.FindWithTag("Gameplay");
		m_levelController = GameObject.FindWithTag("LevelController");
		m_constantObj = GameObject.FindWithTag("ConstantObj");		
		
		if(m_btnHome)
		{
			m_btnHome.GetComponent<UIButton>().AddInputDelegate(BtnHome);	
		}
		
		if(m_btnReply)
		{
			m_btnReply.GetComponent<UIButton>().AddInputDelegate(BtnReply);		
		}
		
		if(m_btnLevels)
		{
			m_btnLevels.GetComponent<UIButton>().AddInputDelegate(BtnLevels);		
		}
		
		if(m_btnNext)
		{
			m_btnNext.GetComponent<UIButton>().AddInputDelegate(BtnNext);		
		}
	}
	
	void BtnHome(ref POINTER_INFO ptr)
    {
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
        {
			if(m_constantObj)
			{
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();	
			}
			
			if(m_constantObj)
			{
				// Home loads the "zones" scene. It is the only button here that passes true to
				// LoadLevel.
				m_constantObj.GetComponent<ConstantObj>().LoadLevel("zones", true);
			}
		}
    }
	
	void BtnReply(ref POINTER_INFO ptr)
    {
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
        {
			if(m_constantObj)
			{
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();	
			}
			
			if(m_constantObj)
			{
				// Counts the replay against the current scene name before reloading that same
				// scene.
				m_constantObj.GetComponent<ConstantObj>().IncReplyBtnHits(Application.loadedLevelName);
				m_constantObj.GetComponent<ConstantObj>().LoadLevel(Application.loadedLevelName, false);
			}
		}
    }
	
	void BtnLevels(ref POINTER_INFO ptr)
    {
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
        {
			if(m_constantObj)
			{
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();	
			}
			
			if(m_constantObj && m_levelController)
			{
				// The level select scene is "zone" followed by the current zone number, for
				// example "zone2".
				m_constantObj.GetComponent<ConstantObj>().LoadLevel("zone" + m_levelController.GetComponent<LevelController>().m_currentZone, false);
			}
		}
    }	
	
	void BtnNext(ref POINTER_INFO ptr)
    {
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
        {
			if(m_constantObj)
			{
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();	
			}
			
			if(m_levelController)
			{
				int levelNum = m_levelController.GetComponent<LevelController>().GetNextLevelNum();
				// GetNextLevelNum returns -1 when there is no next level, and the button then only
				// plays its sound.
				if(levelNum != -1)
				{
					int zone = m_levelController.GetComponent<LevelController>().m_currentZone;
					m_levelController.GetComponent<LevelController>().m_currentLevelNum = levelNum;
				
					if(m_constantObj)
					{
						m_constantObj.GetComponent<ConstantObj>().IncReplyBtnHits(string.Empty);
						// The scene name follows "zone{zone}level{n}", the same pattern the level
						// grid loads.
						m_constantObj.GetComponent<ConstantObj>().LoadLevel("zone" + zone + "level" + levelNum, false);
					}
				}
			}
		}
    }
}
