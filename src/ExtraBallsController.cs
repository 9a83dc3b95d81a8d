/*
 * Offers the player an extra ball, using the stock kept in ExtraBallsMenu and the throw count in
 * Gameplay. A caller asks for the offer with ShowBtn. After m_showTimerMax seconds, Update has
 * ShowBtnInternal enable the use button if balls are in stock, or the buy button if not. Using a
 * ball lowers the stock and gives Gameplay a throw back. Buying pauses play, clears the overlays
 * and opens the extra-balls menu. Both buttons start hidden and are hidden again after any press.
 */
using UnityEngine;

public class ExtraBallsController : MonoBehaviour
{
	public GameObject m_extraBallText;
	public GameObject m_useBtn;
	public GameObject m_buyBtn;
	public GameObject m_UIBallInfo;
	
	private GameObject m_extraBallsMenu;
	private GameObject m_UIPauseMenu;
	private GameObject m_UITutorial;
	private GameObject m_UIInfo;
	private GameObject m_UITip;
	private GameObject m_gameplayController;
	
	/// <summary>
	/// m_show arms the delayed reveal. m_showTimer counts up in scaled time, so it stands still
	/// while Gameplay holds Time.timeScale at 0.
	/// </summary>
	private bool m_show = false;
	private float m_showTimer = 0.0f;
	private float m_showTimerMax = 1.5f;
	private GameObject m_constantObj;
	
	void Awake()
	{
		m_UITutorial = GameObject.FindWithTag("UITutorial");
		m_UIPauseMenu = GameObject.FindWithTag("UIPauseMenu");
		m_UIInfo = GameObject.FindWithTag("UIInfo");
		m_UITip = GameObject.FindWithTag("UITip");
		m_extraBallsMenu = GameObject.FindWithTag("UIExtraBallsMenu");
		m_gameplayController = GameObject.FindWithTag("Gameplay");
		m_constantObj = GameObject.FindWithTag("ConstantObj");
	
		if(m_useBtn)
		{
			m_useBtn.GetComponent<UIButton>().AddInputDelegate(UseBtn);
		}
		
		if(m_buyBtn)
		{
			m_buyBtn.GetComponent<UIButton>().AddInputDelegate(BuyBtn);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		UpdateExtraBallInfo();
		EZGUIHelpFuncs.EnableGUI(m_useBtn, false);
		EZGUIHelpFuncs.EnableGUI(m_buyBtn, false);
	}
	
	// Update is called once per frame
	void Update()
	{
		if(m_show)
		{
			// A game that ends during the wait cancels the pending reveal, so no button appears
			// over the results.
			if(m_gameplayController && m_gameplayController.GetComponent<Gameplay>().GetGameOver())
			{
				HideBtn();
				m_show = false;
				m_showTimer = 0.0f;
			}
			
			m_showTimer += Time.deltaTime;
			
			if(m_showTimer > m_showTimerMax)
			{
				ShowBtnInternal();
				m_show = false;
				m_showTimer = 0.0f;
			}
		}
	}
	
	public void UpdateExtraBallInfo(bool a_visable = true)
	{
		// Reads the stock from ExtraBallsMenu and shows it on both the counter and the use
		// button's label. The menu passes false, so its updates change the number without making
		// the counter visible.
		string l_extraBalls = m_extraBallsMenu.GetComponent<ExtraBallsMenu>().GetExtraBalls().ToString();
		if(m_extraBallText)
		{
			m_extraBallText.GetComponent<SpriteText>().Text = l_extraBalls;
			EZGUIHelpFuncs.EnableGUI(m_extraBallText, a_visable);
		}
		if(m_useBtn)
		{
			m_useBtn.GetComponent<ExtraBallUseBtn>().SetText(l_extraBalls);
		}
	}
	
	void UseBtn(ref POINTER_INFO ptr)
	{
		// Release and tap count as a press; a release off the button cancels it.
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE ||
		   ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(m_constantObj)
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
			
			// Spending a ball lowers Gameplay's thrown count, so GetBallsRemaining rises by one:
			// with 1 allowed and 1 thrown it goes from 0 back to 1.
			m_extraBallsMenu.GetComponent<ExtraBallsMenu>().DecreaseExtraBalls();
			m_gameplayController.GetComponent<Gameplay>().DecBallThrown();
			HideBtn();
		}
	}
	
	void BuyBtn(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE ||
		   ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF ||
		   ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(m_constantObj)
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
			
			// The menu's close button toggles this pause off again and calls ShowBtn, so the offer
			// returns after the menu closes.
			ShowMenu();
			HideBtn();
		}
	}
	
	void ShowMenu()
	{
		if(m_UIInfo)
		{
			// The info, tutorial and tip overlays are destroyed rather than hidden, so they do not
			// come back when the menu closes.
			Destroy(m_UIInfo);
		}
		if(m_UITutorial)
		{
			Destroy(m_UITutorial);
		}
		if(m_UITip)
		{
			Destroy(m_UITip);
		}
		if(m_UIBallInfo)
		{
			EZGUIHelpFuncs.EnableGUI(m_UIBallInfo, false);
		}
		if(m_UIPauseMenu)
		{
			m_UIPauseMenu.GetComponent<UIPauseMenu>().HidePauseBtn();
		}
		if(m_gameplayController)
		{
			// Pause toggles the state; while play is running, this call pauses it and sets
			// timeScale to 0.
			m_gameplayController.GetComponent<Gameplay>().Pause();
		}
		if(m_extraBallsMenu)
		{
			EZGUIHelpFuncs.EnableGUI(m_extraBallsMenu, true);
		}
	}
	
	/// <summary>
	/// Only arms the reveal; the buttons appear once Update's delay has passed.
	/// </summary>
	public void ShowBtn()
	{
		m_show = true;
	}
	
	void ShowBtnInternal()
	{
		// Exactly one of the two buttons is enabled, based on the stock: a stock of 3 shows the
		// use button, a stock of 0 shows the buy button.
		if(m_extraBallsMenu.GetComponent<ExtraBallsMenu>().GetExtraBalls() > 0)
		{
			EZGUIHelpFuncs.EnableGUI(m_useBtn, true);
			EZGUIHelpFuncs.EnableGUI(m_buyBtn, false);
			m_useBtn.GetComponent<UIText>().ShowText();
		}
		else
		{
			EZGUIHelpFuncs.EnableGUI(m_useBtn, false);
			EZGUIHelpFuncs.EnableGUI(m_buyBtn, true);
			m_buyBtn.GetComponent<UIText>().ShowText();
		}
	}
	
	public void HideBtn()
	{
		EZGUIHelpFuncs.EnableGUI(m_useBtn, false);
		EZGUIHelpFuncs.EnableGUI(m_buyBtn, false);
		// Also clears m_show, which cancels any reveal still waiting in Update.
		m_useBtn.GetComponent<UIText>().Reset();
		m_buyBtn.GetComponent<UIText>().Reset();
		m_show = false;
	}
}
