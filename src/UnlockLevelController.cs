/*
 * Offers a way to unlock the next level with saved tokens, or to buy more tokens when none are
 * left. Awake loads the token count from EncryptedPlayerPrefs, requests data for the token product
 * and wires the two buttons. RefreshDisplay then picks which button to show, or hides the panel.
 * Purchased adds a batch of tokens, and UseBtn spends one to unlock the next level and reveal the
 * next-level buttons on the pause and results menus.
 */
using UnityEngine;

public class UnlockLevelController : MonoBehaviour {
	
	public GameObject m_useBtn;
	public GameObject m_useBtnText;
	public GameObject m_buyBtn;
	
	private GameObject m_gameplayController;
	private GameObject m_constantObj;
	private GameObject m_inAppPurchases;
	private GameObject m_levelController;
	private GameObject m_UIPauseMenu;
	private GameObject m_UIResultsMenu;
	private int m_numOfTokens;
	/// <summary>
	/// Tokens granted by each purchase.
	/// </summary>
	private int m_numToPurchase = 5;
	
	// Use this for initialization
	void Awake () {
		
		// Load number of tokens
		m_numOfTokens = EncryptedPlayerPrefs.GetInt( "numOfTokens" , 0 );
		UpdateCountDisplay();
		
		// World object references
		m_gameplayController = GameObject.FindWithTag ("Gameplay");
		m_constantObj = GameObject.FindWithTag ("ConstantObj");
		m_inAppPurchases = GameObject.FindWithTag ("InAppPurchases");
		m_levelController = GameObject.FindWithTag ("LevelController");
		m_UIPauseMenu = GameObject.FindWithTag ("UIPauseMenu");
		m_UIResultsMenu = GameObject.FindWithTag ("UIResults");
		
		
		// Set products we need to buy
		string[] _products = {"wd2a_unlock_tokens"};
		
		// Load InAppPurchase
		if(m_inAppPurchases){
			m_inAppPurchases.GetComponent<InAppPurchases>().LoadProductData(_products);
		}
		
		// Add Btn delegates
		if(m_useBtn){
			m_useBtn.GetComponent<UIButton>().AddInputDelegate( new EZInputDelegate(UseBtn));
		}
		if(m_buyBtn){
			m_buyBtn.GetComponent<UIButton>().AddInputDelegate( new EZInputDelegate( BuyBtn ));
		}
		
		// Disable Menu
		EZGUIHelpFuncs.EnableGUI( this.gameObject , false , true );
		
	}
	
	public void UpdateCountDisplay(){
		if(m_useBtnText){
			m_useBtnText.GetComponent<SpriteText>().Text = m_numOfTokens+" - Unlock Level Tokens remaining.";
		}
	}
	
	/// <summary>
	/// Hides the panel when the next level is already unlocked, or when it is locked and the scene
	/// name contains "level20". Otherwise it enables the use button if any token is left, or the
	/// buy button if none are. It never enables the panel itself.
	/// </summary>
	public void RefreshDisplay(){
		
		// Show/hide button acordingly
		if(m_levelController){
			// The next level is the current one plus one; for example, level 7 checks level 8.
			int _nextLevel = m_levelController.GetComponent<LevelController>().m_currentLevelNum+1;
			if(!m_levelController.GetComponent<LevelController>().IsLevelUnlocked( _nextLevel )){
				
				// Turn off so uitutorials wont go on resume
				if(Application.loadedLevelName.Contains("level20")){
					
					// Disable menu
					EZGUIHelpFuncs.EnableGUI( this.gameObject , false , true );
				
					return;
				}
			}else{
				
				// Disable menu
				EZGUIHelpFuncs.EnableGUI( this.gameObject , false , true );
				
				return;
			}
		}
		
		
		// Decide which btn to show
		if( m_numOfTokens>0 ){
			EZGUIHelpFuncs.EnableGUI( m_useBtn , true , true );
			EZGUIHelpFuncs.EnableGUI( m_buyBtn , false , true );
		}else{
			EZGUIHelpFuncs.EnableGUI( m_useBtn , false , true );
			EZGUIHelpFuncs.EnableGUI( m_buyBtn , true , true );
		}
	}
	
	public void Purchased(){
		
		// Load file again - This way it doesnt have to return values from events
		// Add to number
		EncryptedPlayerPrefs.SetInt( "numOfTokens" , EncryptedPlayerPrefs.GetInt( "numOfTokens" , 0 )+m_numToPurchase );
		
		// Set new value
		m_numOfTokens = EncryptedPlayerPrefs.GetInt( "numOfTokens" , 0 );
		
		UpdateCountDisplay();
		
		RefreshDisplay();
	}
	
	private void BuyBtn (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(m_constantObj){
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
			}
			
			// Launch buy command
			if(m_inAppPurchases){
				// Only starts the purchase; the token count changes in Purchased, not here.
				m_inAppPurchases.GetComponent<InAppPurchases>().PurchaseProduct( "wd2a_unlock_tokens" , false );
			}
		}
	}
	
	/// <summary>
	/// Unlike BuyBtn, it ignores RELEASE_OFF, so releasing off the button does nothing. The use
	/// button is enabled only when tokens are above zero, which keeps the decrement from going
	/// below zero through the panel.
	/// </summary>
	private void UseBtn(ref POINTER_INFO ptr){
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(m_constantObj){
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
			}
			
			if(m_levelController){
				m_levelController.GetComponent<LevelController>().UnlockNextLevel();
			}
			
			if( m_UIPauseMenu ){
				m_UIPauseMenu.GetComponent<UIPauseMenu>().ShowNextLevelBtn();
			}
			
			if( m_UIResultsMenu ){
				m_UIResultsMenu.GetComponent<UIResults>().ShowNextLevelBtn();
			}
			
			--m_numOfTokens;
			EncryptedPlayerPrefs.SetInt( "numOfTokens" , m_numOfTokens );
			UpdateCountDisplay();
			
			// If LevelController now reports the next level as unlocked, this call hides the
			// panel.
			RefreshDisplay();
			
		}
	}
}
