/*
 * Drives a paged tutorial overlay that stays hidden until the tutorial button is pressed. Awake
 * reads the saved "TutorialDone" flag to decide whether that button survives, and may show a quick
 * tip about a slow frame rate; Start then wires the four buttons to their handlers. Pressing the
 * tutorial button records the tutorial as done, pauses play, opens the overlay on its first page
 * and removes the button. Next and Previous then cycle through m_pages with wrap-around. Closing
 * goes back to the pause menu or back to play, depending on m_enabledFromPauseMenu as last set by
 * ShowMenu.
 */
using UnityEngine;

public class UITutorial : MonoBehaviour {
	
	/// <summary>
	/// Chooses what BtnClose does: true reopens the pause menu, false restores the pause button and
	/// calls Gameplay.Pause. ShowMenu sets it on every open.
	/// </summary>
	private bool m_enabledFromPauseMenu;
	
	public GameObject m_btnClose;
	public GameObject m_btnTutorial;
	public GameObject m_quickTip;
	public GameObject m_btnNext;
	public GameObject m_btnPrevious;
	/// <summary>
	/// Tutorial pages; after any page change only the one at m_pageIndex is enabled.
	/// </summary>
	public GameObject[] m_pages;
	
	/// <summary>
	/// Index into m_pages, reset to 0 by ShowMenu and wrapped at both ends by BtnNext and
	/// BtnPrevious.
	/// </summary>
	private int m_pageIndex;
	private GameObject m_UIPauseMenu;
	private GameObject m_UITip;
	private GameObject m_gameplayController;
	private GameObject m_constantObj;
	private bool m_showQuickTips;
	private float m_quickTipsTimer;
	private float m_quickTipsTime = 5.0f;
	
	public void EnabledFromPauseMenu( bool a_value ){
		m_enabledFromPauseMenu = a_value;
	}
	
	// Use this for initialization
	void Awake () {
		m_gameplayController = GameObject.FindWithTag ("Gameplay");
		m_UIPauseMenu = GameObject.FindWithTag("UIPauseMenu");
		m_constantObj = GameObject.FindWithTag ("ConstantObj");
		m_UITip = GameObject.FindWithTag ("UITip");
		
		// Get tutorial value
		int _value = PlayerPrefs.GetInt( "TutorialDone" , 0 );
		
		// Disable Menu
		EZGUIHelpFuncs.EnableGUI( this.gameObject , false , true );
		
		if(m_constantObj){
			// Is player stuck?
			if(m_constantObj.GetComponent<ConstantObj>().IsPlayerStuck()){
				// A stuck player gets the tutorial button back even after finishing the tutorial;
				// the stuck flag is cleared once it has been read.
				_value = 0;
				m_constantObj.GetComponent<ConstantObj>().ResetIsPlayerStuck();
			}
			
			// Fps is bad do show message?
			if(m_constantObj.GetComponent<ConstantObj>().GetFPSBadDoShow()){
				if(m_quickTip){
					m_quickTip.GetComponent<SpriteText>().Text = "Game running slow? Why not change to 'Normal Graphics' in the main menu to speed things up!";
				}
				
				ShowQuickTips();
			}
		}
			
		// Hide Btn if tutorial done
		if(m_btnTutorial){
			// 1 means done, so the button is destroyed; any other stored value enables it.
			if( _value==1 ){
				Destroy(m_btnTutorial);
			}else{
				EZGUIHelpFuncs.EnableGUI( m_btnTutorial , true , true );
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		if(m_btnClose){
			m_btnClose.GetComponent<UIButton>().AddInputDelegate(new EZInputDelegate(BtnClose));
		}
		if(m_btnTutorial){
			m_btnTutorial.GetComponent<UIButton>().AddInputDelegate(new EZInputDelegate(BtnTutorial));
		}
		
		if(m_btnNext){
			m_btnNext.GetComponent<UIButton>().AddInputDelegate(new EZInputDelegate(BtnNext));
		}
		if(m_btnPrevious){
			m_btnPrevious.GetComponent<UIButton>().AddInputDelegate(new EZInputDelegate(BtnPrevious));
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Acts on release, release-off or tap. It disables every page first and then enables the next
	/// one, so exactly one page is left enabled. m_pages must hold at least one entry, because an
	/// element is read after wrapping.
	/// </summary>
	private void BtnNext (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(m_constantObj){
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
			}
			
			// Disable Pages
			for( int i=0 ; i<m_pages.Length ; ++i ){
				GameObject _obj = m_pages[i];
				EZGUIHelpFuncs.EnableGUI( _obj ,false ,true );
			}
			
			// Add page index
			++m_pageIndex;
			// For example, with 3 pages at index 2 the increment gives 3, which wraps to 0.
			if( m_pageIndex >= m_pages.Length ){
				m_pageIndex = 0;
			}
			
			// Enable new Page
			GameObject _pageObj = m_pages[m_pageIndex];
			EZGUIHelpFuncs.EnableGUI( _pageObj ,true ,true );
		}
	}
	
	private void BtnPrevious (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(m_constantObj){
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
			}
			
			// Disable Pages
			for( int i=0 ; i<m_pages.Length ; ++i ){
				GameObject _obj = m_pages[i];
				EZGUIHelpFuncs.EnableGUI( _obj ,false ,true );
			}
			
			// Subtract page index
			--m_pageIndex;
			// For example, with 3 pages at index 0 the decrement gives -1, which wraps to 2.
			if( m_pageIndex < 0 ){
				m_pageIndex = m_pages.Length-1;
			}
			
			// Enable new Page
			GameObject _pageObj = m_pages[m_pageIndex];
			EZGUIHelpFuncs.EnableGUI( _pageObj ,true ,true );
		}
	}
	
	private void BtnClose (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(m_constantObj){
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
			}
			
			// The overlay was opened from the pause menu, so closing returns there instead of
			// touching gameplay.
			if(m_enabledFromPauseMenu){
				
				if(m_UIPauseMenu){
					m_UIPauseMenu.GetComponent<UIPauseMenu>().ShowMenu(true);
				}
				
			}else{
				// show btn
				if(m_UIPauseMenu){
					m_UIPauseMenu.GetComponent<UIPauseMenu>().ShowPauseBtn();
				}
				
				// Unpause
				if(m_gameplayController){
					m_gameplayController.GetComponent<Gameplay>().Pause();
				}
			}
			
			// Disable Menu
			EZGUIHelpFuncs.EnableGUI( this.gameObject , false , true );
		}
	}
	
	/// <summary>
	/// Runs in a fixed order: it saves the tutorial as done, hides the pause button, calls
	/// Gameplay.Pause and destroys the UITip object. It then opens the overlay at page 0, marked as
	/// not coming from the pause menu, and finally destroys its own button so it cannot be pressed
	/// twice.
	/// </summary>
	private void BtnTutorial (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(m_constantObj){
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
			}
			
			// Tutorial already done
			PlayerPrefs.SetInt( "TutorialDone" , 1);
			
			// hide btn
			if(m_UIPauseMenu){
				m_UIPauseMenu.GetComponent<UIPauseMenu>().HidePauseBtn();
			}
			
			// Pause
			if(m_gameplayController){
				m_gameplayController.GetComponent<Gameplay>().Pause();
			}
			if(m_UITip ){
				Destroy( m_UITip );
			}
			
			// Show Menu
			ShowMenu(true,false);
			
			// remove btn
			RemoveTutorialBtn();
		}
	}
	
	public void RemoveTutorialBtn(){
		if(m_btnTutorial){
			Destroy(m_btnTutorial);
		}
	}
	
	/// <summary>
	/// Enables the quick tip and starts its fade; Awake calls it when ConstantObj reports a bad
	/// frame rate.
	/// </summary>
	public void ShowQuickTips(){
		if(m_quickTip){
			EZGUIHelpFuncs.EnableGUI(m_quickTip,true,true);
			m_quickTip.GetComponent<ObjFade>().EnableFade();
		}
	}
	
	/// <summary>
	/// Only a true a_value does anything. It records where the overlay was opened from, enables it,
	/// hides the quick tip and resets to page 0. With an empty m_pages the overlay is enabled with
	/// no page.
	/// </summary>
	public void ShowMenu( bool a_value , bool enabledFromPauseMenu=false ){
		
		if( a_value ){
		
			EnabledFromPauseMenu(enabledFromPauseMenu);
			// Enable Menu
			EZGUIHelpFuncs.EnableGUI( this.gameObject , true , true );
			
			// Hide quick Tip
			if(m_quickTip){
				EZGUIHelpFuncs.EnableGUI(m_quickTip,false,true);
			}
			
			// Disable Pages
			if( m_pages.Length > 0 ){
				
				// Set page index to 0
				m_pageIndex = 0;
				
				for( int i=0 ; i<m_pages.Length ; ++i ){
					GameObject _obj = m_pages[i];
					EZGUIHelpFuncs.EnableGUI( _obj ,false ,true );
				}
				
				// Enable first Page
				GameObject _pageObj = m_pages[m_pageIndex];
				EZGUIHelpFuncs.EnableGUI( _pageObj ,true ,true );
			}
		}
	}
}
