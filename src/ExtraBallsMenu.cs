/*
 * Holds the extra-ball stock and runs the menu for buying more. The menu starts hidden with zero
 * balls. At start it requests product data for its single product code, and its buy button starts
 * a purchase of that product. Closing it restores the pause button, toggles the game's pause,
 * hides the menu and asks ExtraBallsController to offer its buttons again. Every change to the
 * stock refreshes that controller's counter.
 */
using UnityEngine;

public class ExtraBallsMenu : MonoBehaviour
{
	public GameObject m_btnClose;
	public GameObject m_buyBtn;
	
	private GameObject m_UIPauseMenu;
	private GameObject m_gameplayController;
	private GameObject m_inAppPurchases;
	private int m_extraBalls;
	private GameObject m_constantObj;
	
	
	public int GetExtraBalls()
	{
		return m_extraBalls;
	}
	
	void Awake()
	{
		m_constantObj = GameObject.FindWithTag("ConstantObj");
		m_UIPauseMenu = GameObject.FindWithTag("UIPauseMenu");
		m_gameplayController = GameObject.FindWithTag("Gameplay");
		m_inAppPurchases = GameObject.FindWithTag("InAppPurchases");
		
		EZGUIHelpFuncs.EnableGUI(this.gameObject, false);
		// The stock starts at zero each time this object wakes.
		m_extraBalls = 0;
		
		if(m_buyBtn)
		{
			m_buyBtn.GetComponent<UIButton>().AddInputDelegate(BuyBtn);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		if(m_btnClose)
		{
			m_btnClose.GetComponent<UIButton>().AddInputDelegate(BtnClose);
		}
		
		string[] productCodes = {"extraballs10"};
		if(m_inAppPurchases)
		{
			m_inAppPurchases.GetComponent<InAppPurchases>().LoadProductData(productCodes);
		}
	}
	
	void BtnClose(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE ||
		   ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF ||
		   ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(m_constantObj)
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
			
			if(m_UIPauseMenu)
			{
				m_UIPauseMenu.GetComponent<UIPauseMenu>().ShowPauseBtn();
			}
			if(m_gameplayController)
			{
				// Pause toggles, so this resumes the game that ExtraBallsController.ShowMenu
				// paused when it opened the menu.
				m_gameplayController.GetComponent<Gameplay>().Pause();
			}
			EZGUIHelpFuncs.EnableGUI(this.gameObject, false);
			// Asks the controller to reveal its use or buy button after its delay. The delay can
			// count down now because play has resumed.
			m_UIPauseMenu.GetComponent<UIPauseMenu>().m_ballInfo.GetComponent<ExtraBallsController>().ShowBtn();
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
			
			if(m_inAppPurchases)
			{
				m_inAppPurchases.GetComponent<InAppPurchases>().PurchaseProduct("extraballs10", false);
			}
		}
	}
	
	/// <summary>
	/// Adds ten by default, which is one purchase of the product. The counter is refreshed but kept
	/// hidden.
	/// </summary>
	public void IncreaseExtraBalls(int a_incNum = 10)
	{
		m_extraBalls += a_incNum;
		m_UIPauseMenu.GetComponent<UIPauseMenu>().m_ballInfo.GetComponent<ExtraBallsController>().UpdateExtraBallInfo(false);
	}
	
	/// <summary>
	/// Removes one ball per use by default and refreshes the hidden counter.
	/// </summary>
	public void DecreaseExtraBalls(int a_decNum = 1)
	{
		m_extraBalls -= a_decNum;
		m_UIPauseMenu.GetComponent<UIPauseMenu>().m_ballInfo.GetComponent<ExtraBallsController>().UpdateExtraBallInfo(false);
	}
}
