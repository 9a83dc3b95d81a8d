using UnityEngine;

public class UIInfo : MonoBehaviour 
{
	public GameObject m_btnClose;
	public GameObject m_btnInfo;
		
	private GameObject m_UIPauseMenu;
	private GameObject m_UITutorial;
	private GameObject m_gameplayController;
	private GameObject m_constantObj;
		
	/// <summary>
	/// The panel starts hidden with only the info button showing, and the tutorial button is
	/// removed on load.
	/// </summary>
	void Awake()
	{
		m_gameplayController = GameObject.FindWithTag("Gameplay");
		m_UIPauseMenu = GameObject.FindWithTag("UIPauseMenu");
		m_UITutorial = GameObject.FindWithTag("UITutorial");
		m_constantObj = GameObject.FindWithTag("ConstantObj");
		
		EZGUIHelpFuncs.EnableGUI(gameObject, false, true);
		
		if(m_btnInfo)
		{
			EZGUIHelpFuncs.EnableGUI(m_btnInfo, true, true);
		}
		
		if(m_UITutorial)
		{
			m_UITutorial.GetComponent<UITutorial>().RemoveTutorialBtn();
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		if(m_btnClose)
		{
			m_btnClose.GetComponent<UIButton>().AddInputDelegate(BtnClose);		
		}
		
		if(m_btnInfo)
		{
			m_btnInfo.GetComponent<UIButton>().AddInputDelegate(BtnInfo);		
		}
	}
	
	void BtnClose(ref POINTER_INFO ptr)
    {
		// Acts only on release, release-off or tap, not on press or drag events.
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
        {
			if(m_constantObj)
			{
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();	
			}
			
			// Closing shows the pause button again, while opening hides it. Both paths call
			// Gameplay.Pause.
			if(m_UIPauseMenu)
			{
				m_UIPauseMenu.GetComponent<UIPauseMenu>().ShowPauseBtn();
			}
			
			if(m_gameplayController)
			{
				m_gameplayController.GetComponent<Gameplay>().Pause();
			}
			
			EZGUIHelpFuncs.EnableGUI(gameObject, false, true);
		}
    }
	
	void BtnInfo(ref POINTER_INFO ptr)
    {
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
        {
			if(m_constantObj)
			{
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();	
			}
			
			if(m_UIPauseMenu)
			{
				m_UIPauseMenu.GetComponent<UIPauseMenu>().HidePauseBtn();
			}
			
			if(m_gameplayController)
			{
				m_gameplayController.GetComponent<Gameplay>().Pause();
			}
			
			EZGUIHelpFuncs.EnableGUI(gameObject, true, true);
			
			// The info button is destroyed after first use, so the panel opens once per scene
			// load. After that, ShowInfoBtn and HideInfoBtn do nothing.
			RemoveInfoBtn();
		}
    }
	
	public void RemoveInfoBtn()
	{
		if(m_btnInfo)
		{
			Destroy(m_btnInfo);
		}
	}
	
	public void ShowInfoBtn()
	{
		if(m_btnInfo)
		{	
			EZGUIHelpFuncs.EnableGUI(m_btnInfo, true, true);
		}
	}
	
	public void HideInfoBtn()
	{
		if(m_btnInfo)
		{	
			EZGUIHelpFuncs.EnableGUI(m_btnInfo, false, true);
		}
	}
}
