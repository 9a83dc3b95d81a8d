/*
 * Runs a step-by-step swipe tutorial that pauses play, shows one instruction panel per step, and
 * advances when gameplay reports the matching input through SendInput. Awake hides every panel and
 * decides whether the tutorial runs, using saved prefs, the stuck flag and the scene name; if it
 * runs, Awake arms a one-second delay. Update counts that delay and calls ShowUI, which
 * force-pauses and shows the panel for m_stepIndex. BtnClose hides the panel, calls Gameplay.Pause
 * and starts a 15-second timer that shows the current step again if it is still unfinished. Steps
 * 0 to 4 cover speed, small swipe, strong swipe, jump and stop, and step 5 ends the tutorial.
 */
using UnityEngine;

public class UITutorialSwiping : MonoBehaviour {
	
	private bool m_enabledFromPauseMenu;
	
	public GameObject m_UIContainer;
	public GameObject m_btnClose;
	public GameObject m_btnTutorial;
	public GameObject m_UISwipeSmall;
	public GameObject m_UISwipeLarge;
	public GameObject m_UISwipeJump;
	public GameObject m_UIStop;
	public GameObject m_UISpeed;
	public GameObject m_UISpeedAnimate;
	public GameObject m_quickTip;
	public GameObject m_finishBlocker;
	public GameObject m_finishBlockerMsg;
	
	private GameObject m_UITip;
	/// <summary>
	/// Current step: 0 speed, 1 small swipe, 2 strong swipe, 3 jump, 4 stop; ShowUI treats 5 or
	/// more as the end. Only SendInput advances it and only ShowMenu resets it.
	/// </summary>
	private int m_stepIndex;
	/// <summary>
	/// When true, Update and SendInput return at once.
	/// </summary>
	private bool m_tutorialDone;
	private GameObject m_gameplayController;
	private GameObject m_constantObj;
	private GameObject m_levelController;
	private GameObject m_UIPauseMenu;
	private bool m_showQuickTips;
	
	/// <summary>
	/// Set when the next panel is due. Update calls ShowUI once m_showUITimer passes m_showUITime,
	/// and SendInput ignores all input while it is set.
	/// </summary>
	private bool m_showUISwipe;
	private float m_showUITimer;
	private float m_showUITime = 1.0f;
	
	/// <summary>
	/// Armed by BtnClose. After m_stepTime seconds Update shows the current panel again and pauses
	/// again.
	/// </summary>
	private bool m_stepActive;
	private float m_stepTimer;
	private float m_stepTime = 15.0f;
	
	/// <summary>
	/// Where m_UISpeedAnimate starts, captured in Awake and used to restart its looping move.
	/// </summary>
	private Vector3 m_originalUISpeedPos = new Vector3( 0.0f , 0.0f , 0.0f );
	public Vector3 m_gotoUISpeedPos = new Vector3( 0.0f , 0.0f , 0.0f );
	
	public void EnabledFromPauseMenu( bool a_value ){
		m_enabledFromPauseMenu = a_value;
	}
	
	// Use this for initialization
	void Awake () {
		m_gameplayController = GameObject.FindWithTag ("Gameplay");
		m_UIPauseMenu = GameObject.FindWithTag("UIPauseMenu");
		m_constantObj = GameObject.FindWithTag ("ConstantObj");
		m_levelController = GameObject.FindWithTag ("LevelController");
		m_UITip = GameObject.FindWithTag ("UITip");
		
		if(m_btnClose){ EZGUIHelpFuncs.EnableGUI( m_btnClose , false , true ); }
		if(m_UISwipeSmall){ EZGUIHelpFuncs.EnableGUI( m_UISwipeSmall , false , true ); }
		// m_UISpeedAnimate is read whenever m_UISpeed is assigned, so both must be assigned
		// together.
		if(m_UISpeed){ EZGUIHelpFuncs.EnableGUI( m_UISpeed , false , true ); m_originalUISpeedPos = m_UISpeedAnimate.transform.position; }
		if(m_UISwipeLarge){ EZGUIHelpFuncs.EnableGUI( m_UISwipeLarge , false , true ); }
		if(m_UISwipeJump){ EZGUIHelpFuncs.EnableGUI( m_UISwipeJump , false , true ); }
		if(m_UIStop){ EZGUIHelpFuncs.EnableGUI( m_UIStop , false , true ); }
		
		
		// Get tutorial value
		m_tutorialDone = System.Convert.ToBoolean( PlayerPrefs.GetInt("TutorialDone" , 0) );
		
		// Disable Menu
		EZGUIHelpFuncs.EnableGUI( this.gameObject , false , true );
		
		if(m_constantObj){
			// Is player stuck?
			if(m_constantObj.GetComponent<ConstantObj>().IsPlayerStuck()){
				m_tutorialDone = false;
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
		
		// The first level always runs the tutorial, whatever is saved.
		if(Application.loadedLevelName=="zone1level1"){
			m_tutorialDone = false;
		}
		
		if(m_UIContainer){
			
			if(m_tutorialDone){
				EZGUIHelpFuncs.EnableGUI( m_UIContainer , false , true );
			}else{
			
				// Tutorial is done
				PlayerPrefs.SetInt( "TutorialDone" , 1 );
			
				m_showUISwipe = true;
				m_showUITimer = 0;
				
				// Hide Btn
				if(m_UIPauseMenu){
					m_UIPauseMenu.GetComponent<UIPauseMenu>().HidePauseBtn();
				}
			}
		}
		
		// Animate finish blocker
		if(m_finishBlockerMsg){
			// Punches the message one unit along local x for one second, after a 1.5-second delay,
			// in a loop.
			iTween.PunchPosition(m_finishBlockerMsg,iTween.Hash( "name","PunchScale","amount",new Vector3(1f,0f,0f),"time",1f , "delay",1.5f ,"islocal",true,"looptype","loop") );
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
	}
	
	// Update is called once per frame
	void Update () {
		
		if(m_tutorialDone){
			return;
		}
		
		// Show UI Swipe
		if( m_showUISwipe ){
			m_showUITimer += Time.deltaTime;
			
			// ShowUI clears m_showUISwipe, so this fires once per armed delay. For example, after
			// SendInput resets the timer, the next panel appears just over one second later.
			if( m_showUITimer > m_showUITime ){
				
				ShowUI();
			}
		}
		
		// Update step timer
		if( m_stepActive ){
			m_stepTimer += Time.deltaTime;
			
			// Repeats every 15 seconds while the step is active, pausing again and showing the
			// current panel again.
			if( m_stepTimer > m_stepTime ){
				
				ShowUI();
				
				// Reset timer
				m_stepTimer = 0;
			}
		}
		
		// Update UISpeed animation
		if(m_stepIndex==0 && !m_showUISwipe){
			
			// Runs only during step 0, after its panel has appeared. It moves the speed graphic
			// toward m_gotoUISpeedPos by 0.5 units per frame, a step not scaled by frame time, and
			// snaps it back to its start once it is within 2 units, so the move repeats.
			if(m_UISpeedAnimate){
				// Animate UISpeed
				Vector3 _dif = m_gotoUISpeedPos-m_UISpeedAnimate.transform.position;
				float _difMagnitude = _dif.magnitude;
				
				// For example, from (0,0,0) toward (10,0,0) the graphic reaches x=8.5 after 17
				// frames. On the next frame the distance is 1.5, under 2, so it jumps back to x=0.
				if( _difMagnitude < 2f ){
					m_UISpeedAnimate.transform.position = m_originalUISpeedPos;
				}else{
					Vector3 _direction = _dif.normalized;
					
					// Use speed
					float _speed = 0.5f;
					
					m_UISpeedAnimate.transform.position = new Vector3
						(
							m_UISpeedAnimate.transform.position.x + _direction.x*_speed,
							m_UISpeedAnimate.transform.position.y + _direction.y*_speed,
							m_UISpeedAnimate.transform.position.z + _direction.z*_speed
						);
				}
			}
		}
	}
	
	/// <summary>
	/// Cases 0 to 4 each force-pause play, enable the close button and exactly one panel for the
	/// step, and clear m_showUISwipe. Any higher index ends the tutorial instead.
	/// </summary>
	private void ShowUI(){
		
		switch( m_stepIndex ){
		case 0:
			
			// Pause
			if(m_gameplayController){
				m_gameplayController.GetComponent<Gameplay>().ForcePause();
			}
			
			EZGUIHelpFuncs.EnableGUI( m_btnClose , true , true );
			EZGUIHelpFuncs.EnableGUI( m_UISpeed , true , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeSmall , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeLarge , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeJump , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UIStop , false , true );
			
			m_showUISwipe = false;
			break;
		case 1:
			// Pause
			if(m_gameplayController){
				m_gameplayController.GetComponent<Gameplay>().ForcePause();
			}
			
			EZGUIHelpFuncs.EnableGUI( m_btnClose , true , true );
			EZGUIHelpFuncs.EnableGUI( m_UISpeed , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeSmall , true , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeLarge , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeJump , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UIStop , false , true );
			
			m_showUISwipe = false;
			break;
		case 2:
			// Pause
			if(m_gameplayController){
				m_gameplayController.GetComponent<Gameplay>().ForcePause();
			}
			
			EZGUIHelpFuncs.EnableGUI( m_btnClose , true , true );
			EZGUIHelpFuncs.EnableGUI( m_UISpeed , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeSmall , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeLarge , true , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeJump , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UIStop , false , true );
			
			m_showUISwipe = false;
			break;
		case 3:
			// Pause
			if(m_gameplayController){
				m_gameplayController.GetComponent<Gameplay>().ForcePause();
			}
			
			EZGUIHelpFuncs.EnableGUI( m_btnClose , true , true );
			EZGUIHelpFuncs.EnableGUI( m_UISpeed , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeSmall , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeLarge , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeJump , true , true );
			EZGUIHelpFuncs.EnableGUI( m_UIStop , false , true );
			
			m_showUISwipe = false;
			break;
		case 4:
			// Pause
			if(m_gameplayController){
				m_gameplayController.GetComponent<Gameplay>().ForcePause();
			}
			
			EZGUIHelpFuncs.EnableGUI( m_btnClose , true , true );
			EZGUIHelpFuncs.EnableGUI( m_UISpeed , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeSmall , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeLarge , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeJump , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UIStop , true , true );
			
			m_showUISwipe = false;
			break;
		// Reached at step 5, after the stop step. It clears both timers' flags, brings back the
		// pause button and destroys the finish blocker. m_tutorialDone stays false, but Update
		// then finds no flag set and no step-0 animation to run.
		default:
			// last step
			m_showUISwipe = false;
			m_stepActive = false;
			
			// show btn
			if(m_UIPauseMenu){
				m_UIPauseMenu.GetComponent<UIPauseMenu>().ShowPauseBtn();
			}
			if(m_finishBlocker){
				Destroy( m_finishBlocker );
			}
			break;
		}
	}
	
	
	/// <summary>
	/// Gameplay calls this with an input status, a power and a direction. When the input matches
	/// the current step, it advances m_stepIndex by one and arms the one-second delay before the
	/// next panel; input that does not match changes nothing.
	/// </summary>
	public void SendInput( string a_status , float a_power , Vector3 a_direction ){
		
		if(m_tutorialDone){
			return;
		}
		
		if(m_showUISwipe){
			return;
		}
		
		// Check if a_status==Stop
		if(a_status=="Stop"){
			// Check if stop tutorial is next
			if(m_stepIndex==4){
				// Move to the next step
				m_stepIndex++;
				
				// Show next Tutorial ui
				m_showUISwipe = true;
				m_showUITimer = 0;
			}
			
		// Check if a_status==Move
		}else if( a_status=="Move" ){
			
			// Step index 0 = speed
			if(m_stepIndex==0){
				// Move to the next step
				m_stepIndex++;
				
				// Show next Tutorial ui
				m_showUISwipe = true;
				m_showUITimer = 0;
			
			// Step index 1 = Swipe small
			}else if(m_stepIndex==1){
				// Move to the next step
				m_stepIndex++;
				
				// Show next Tutorial ui
				m_showUISwipe = true;
				m_showUITimer = 0;
			
			// Step index 2 = Swipe power
			}else if(m_stepIndex==2){
				
				// Power is bigger than
				if(a_power > 400f ){
					// Move to the next step
					m_stepIndex++;
					
					// Show next Tutorial ui
					m_showUISwipe = true;
					m_showUITimer = 0;
				}
			
			// Step index 3 = Swipe jump
			}else if(m_stepIndex==3){
				
				// Needs an upward direction component above 50.
				if(a_direction.y>50f){
					// Move to the next step
					m_stepIndex++;
					
					// Show next Tutorial ui
					m_showUISwipe = true;
					m_showUITimer = 0;
				}
			}
			
			
		}
	}
	
	
	
	/// <summary>
	/// Hides every step panel and starts the step timer. At step 0 the synthetic Move is accepted,
	/// because ShowUI has already cleared m_showUISwipe; step 1's panel then follows about one
	/// second later.
	/// </summary>
	private void BtnClose (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(m_constantObj){
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
			}
			
			// Special case!!
			if(m_stepIndex==0){
				// Send input for the speed player wont move yet - trigger him to move
				SendInput( "Move" , 1f , new Vector3( 0 , 0 , 0) );
			}
			
			EZGUIHelpFuncs.EnableGUI( m_btnClose , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISpeed , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeSmall , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeLarge , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeJump , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UIStop , false , true );
			
			// Init timer
			m_stepActive = true;
			// Restarts on every close, so the 15 seconds count from the latest dismissal.
			m_stepTimer = 0;
			
			
			// Pause
			if(m_enabledFromPauseMenu){
				// Unpause
				if(m_gameplayController){
					m_gameplayController.GetComponent<Gameplay>().Pause();
				}
			}else{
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
	/// Saves the tutorial as done, hides the pause button, calls Gameplay.Pause and destroys the
	/// UITip object, then restarts the steps through ShowMenu. ShowMenu then calls Gameplay.Pause
	/// again and shows the pause button that was just hidden.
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
		}
	}
	
	public void ShowQuickTips(){
		if(m_quickTip){
			EZGUIHelpFuncs.EnableGUI(m_quickTip,true,true);
			m_quickTip.GetComponent<ObjFade>().EnableFade();
		}
	}
	
	/// <summary>
	/// True restarts the tutorial at step 0 with the one-second delay, whatever m_tutorialDone was.
	/// False ends it: it stops both timers and hides the close button and every panel.
	/// </summary>
	public void ShowMenu( bool a_value , bool enabledFromPauseMenu=false ){
		
		if( a_value ){
			
			EnabledFromPauseMenu(enabledFromPauseMenu);
			
			// Hide quick Tip
			if(m_quickTip){
				EZGUIHelpFuncs.EnableGUI(m_quickTip,false,true);
			}
			
			// Show tutorial steps again
			// Set tutorial done to false
			m_tutorialDone = false;
			
			// Reset showUiSwipe
			m_showUISwipe = true;
			m_showUITimer = 0;
			
			// Reset step index
			m_stepIndex = 0;
			
			// Pause
			if(m_gameplayController){
				m_gameplayController.GetComponent<Gameplay>().Pause();
			}
			
			// show btn
			if(m_UIPauseMenu){
				m_UIPauseMenu.GetComponent<UIPauseMenu>().ShowPauseBtn();
			}
			
			// Set tutorial done to true
		}else{
			m_tutorialDone = true;
			
			m_showUISwipe = false;
			m_showUITimer = 0;
			m_stepActive = false;
			
			EZGUIHelpFuncs.EnableGUI( m_btnClose , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISpeed , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeSmall , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeLarge , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UISwipeJump , false , true );
			EZGUIHelpFuncs.EnableGUI( m_UIStop , false , true );
		}
	}
}
