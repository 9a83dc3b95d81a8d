/*
 * Runs the in-level pause overlay built on EZGUI buttons. Awake finds shared scene objects by tag,
 * hooks each assigned button's input delegate and starts with the overlay hidden. The Home, Replay
 * and Levels handlers play the click sound, unpause through Gameplay and ask ConstantObj to load a
 * scene whose name is built from zone and level numbers; Next unpauses and loads only when a next
 * level exists. ShowMenu and ShowNextLevelBtn gate the Next button on LevelController's unlock
 * check. The throw-count methods mirror Gameplay's remaining balls on the ball info button.
 */
using UnityEngine;

public class UIPauseMenu : MonoBehaviour {


    public GameObject	m_btnPause;
    public GameObject	m_btnHome;
    public GameObject	m_btnReply;
    public GameObject	m_btnLevels;
    public GameObject	m_btnNext;
    public GameObject	m_btnTutorial;
    public GameObject	m_ballInfo;
    /// <summary>
    /// Material put onto the ball info object's first child once the remaining ball count goes
    /// negative.
    /// </summary>
    public Material		m_materialOutOfThrows;

    /// <summary>
    /// Looked up by tag in Awake, and every use below is null-checked, so a scene without one of
    /// these objects just skips that step.
    /// </summary>
    private GameObject 	m_UITutorial;
    private GameObject 	m_UIInfo;
    private GameObject	m_UITip;
    private GameObject	m_UnlockLevelController;
    
    
    /// <summary>
    /// Gameplay holds the pause state and ball counts, LevelController the zone and level numbers,
    /// and ConstantObj the button sound and scene loading.
    /// </summary>
    private GameObject m_gameplayController;
    private GameObject m_levelController;
    private GameObject m_constantObj;
    
    /// <summary>
    /// Buttons left unassigned in the inspector get no delegate. The closing ShowMenu(false) hides
    /// the overlay but re-enables the pause button, so a level opens with the menu hidden and the
    /// pause button active.
    /// </summary>
    void Awake() {
    	m_gameplayController = GameObject.FindWithTag( "Gameplay" );
        m_levelController = GameObject.FindWithTag( "LevelController" );
        m_constantObj = GameObject.FindWithTag( "ConstantObj" );
        m_UIInfo = GameObject.FindWithTag( "UIInfo" );
        m_UITutorial = GameObject.FindWithTag( "UITutorialSwiping" );
        m_UITip = GameObject.FindWithTag( "UITip" );
        m_UnlockLevelController = GameObject.FindWithTag( "UnlockLevelController" );

        
        
        if ( m_btnPause )
            m_btnPause.GetComponent<UIButton>().AddInputDelegate( BtnPause );
       
          
        if ( m_btnHome )
            m_btnHome.GetComponent<UIButton>().AddInputDelegate( BtnHome );
        
        if ( m_btnReply )
            m_btnReply.GetComponent<UIButton>().AddInputDelegate( BtnReply );
        
        if ( m_btnLevels )
            m_btnLevels.GetComponent<UIButton>().AddInputDelegate( BtnLevels);
        
        if ( m_btnTutorial )
            m_btnTutorial.GetComponent<UIButton>().AddInputDelegate( BtnTutorial );
        
        if ( m_btnNext )
            m_btnNext.GetComponent<UIButton>().AddInputDelegate( BtnNext );

        ShowMenu( false );
    }
    
    /// <summary>
    /// Accepts TAP, RELEASE and NO_CHANGE and ignores every other pointer event; each handler here
    /// uses the same filter. Visibility follows IsPaused() as read after Pause() returns, so the
    /// menu matches whatever state Gameplay ends in, and the tutorial page is closed either way.
    /// </summary>
    void BtnPause ( ref POINTER_INFO ptr ) {
    	if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ) {
    		if ( m_constantObj )
    			m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

    		if ( m_gameplayController )
	    		m_gameplayController.GetComponent<Gameplay>().Pause();
	    		
	    	//show the menu if game is paused
	    	if ( m_gameplayController && m_gameplayController.GetComponent<Gameplay>().IsPaused() )
	    		ShowMenu( true );
	    	else
	    		ShowMenu( false );

            //disable the tutorial page
    		if ( m_UITutorial )
    			EZGUIHelpFuncs.EnableGUI( m_UITutorial, false, true );
    	}
    }
    
    void BtnHome ( ref POINTER_INFO ptr ) {
    	if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ) {
    		if ( m_constantObj )
    			m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

    		if ( m_gameplayController )
	    		m_gameplayController.GetComponent<Gameplay>().UnPause();
	    	
	    	if ( m_constantObj )
	    		m_constantObj.GetComponent<ConstantObj>().LoadLevel( "zones", false );
    	}
    }
    
    /// <summary>
    /// Restarts the level by reloading the active scene by its name, after bumping ConstantObj's
    /// replay counter for that same name.
    /// </summary>
    void BtnReply ( ref POINTER_INFO ptr ) {
    	if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ) {
    		if ( m_constantObj )
    			m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

    		if ( m_gameplayController )
	    		m_gameplayController.GetComponent<Gameplay>().UnPause();
	    	
	    	if ( m_constantObj ) {
	    		m_constantObj.GetComponent<ConstantObj>().IncReplyBtnHits( Application.loadedLevelName );
	    		m_constantObj.GetComponent<ConstantObj>().LoadLevel( Application.loadedLevelName, false );
	    	}
    	}
    }
    
    /// <summary>
    /// Goes to the zone's level select scene, named "zone" plus m_currentZone, so zone 2 loads
    /// "zone2". Nothing loads unless both ConstantObj and LevelController were found.
    /// </summary>
    void BtnLevels ( ref POINTER_INFO ptr ) {
    	if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ) {
    		if ( m_constantObj )
    			m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

    		if ( m_gameplayController )
	    		m_gameplayController.GetComponent<Gameplay>().UnPause();    	

	    	if ( m_constantObj && m_levelController ) {
	        	m_constantObj.GetComponent<ConstantObj>().LoadLevel( "zone" + m_levelController.GetComponent<LevelController>().m_currentZone, false );
	        }
    	}
    }
    
    /// <summary>
    /// A result of -1 from GetNextLevelNum leaves the tap with only the click sound: no unpause and
    /// no load. Otherwise the number is stored in m_currentLevelNum before the scene is loaded,
    /// e.g. zone 1 with next level 4 loads "zone1level4".
    /// </summary>
    void BtnNext ( ref POINTER_INFO ptr ) {
    	if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ) {
    		if ( m_constantObj )
    			m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

	    	if ( m_levelController ) {
	    		int levelnum = m_levelController.GetComponent<LevelController>().GetNextLevelNum();
	        	if ( levelnum != -1 ) {
		        	int zonenum = m_levelController.GetComponent<LevelController>().m_currentZone;
		        	m_levelController.GetComponent<LevelController>().m_currentLevelNum = levelnum;
		        	
		        	if ( m_gameplayController )
			    		m_gameplayController.GetComponent<Gameplay>().UnPause();

		        	if ( m_constantObj ) {
		        		m_constantObj.GetComponent<ConstantObj>().IncReplyBtnHits( "" );
		        		m_constantObj.GetComponent<ConstantObj>().LoadLevel( "zone" + zonenum + "level" + levelnum, false );
		        	}
		        }
	    	}
	    }
    }
    
    /// <summary>
    /// Hides this whole menu and opens the swiping tutorial in its place. If the tutorial object
    /// was not found in Awake, the tap only plays the sound.
    /// </summary>
    void BtnTutorial ( ref POINTER_INFO ptr ) {
		if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ) {
    		if ( m_constantObj )
    			m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
    		
    		if ( m_UITutorial ) {
    			EZGUIHelpFuncs.EnableGUI( this.gameObject, false, true );
    			m_UITutorial.GetComponent<UITutorialSwiping>().ShowMenu( true, true );
    		}
    	}
    }

    
    /// <summary>
    /// Toggles the menu's GUI hierarchy without the info, tip, pause-button and Next handling that
    /// ShowMenu adds. UIResults calls it with false when the results screen appears.
    /// </summary>
    public void Enable( bool a_enable ) {
    	EZGUIHelpFuncs.EnableGUI( this.gameObject, a_enable, true );
    }



    /// <summary>
    /// Showing the menu hides the info button and destroys the tip object for good; hiding it
    /// brings the info button back. The pause button is enabled after the menu toggle, so it ends
    /// up enabled whether the menu was shown or hidden.
    /// </summary>
    public void ShowMenu( bool a_value ) {
    	//reset the ui info screen if the menu is shown
    	if ( m_UIInfo ) {
    		if ( a_value ) {
        		m_UIInfo.GetComponent<UIInfo>().HideInfoBtn();
        	} else {
        		m_UIInfo.GetComponent<UIInfo>().ShowInfoBtn();
        	}
    	}
    
    	//get rid of the tip text object
    	if ( a_value && m_UITip )
    		Destroy( m_UITip );
    
    	EZGUIHelpFuncs.EnableGUI( this.gameObject, a_value, true );
    	EZGUIHelpFuncs.EnableGUI( m_btnPause, true, true );
    	
    	//make sure next btn is only enabled if level is unlocked
    	if ( m_levelController ) {
		    // Checks the level after the current one, e.g. current level 3 asks about level 4.
		    // This step only ever disables Next when that level is locked; enabling it is left to
		    // ShowNextLevelBtn.
		    int levelnum = m_levelController.GetComponent<LevelController>().m_currentLevelNum + 1;   
        	bool unlocked = m_levelController.GetComponent<LevelController>().IsLevelUnlocked( levelnum );
        	
        	if ( !unlocked ) {
        		if ( m_btnNext )
        			EZGUIHelpFuncs.EnableGUI( m_btnNext, false, true );
        	}
        }
        
        // The unlock display is refreshed only when the menu is being shown.
        if ( m_UnlockLevelController && a_value )
       		m_UnlockLevelController.GetComponent<UnlockLevelController>().RefreshDisplay();
    }
    
    /// <summary>
    /// With the next level unlocked, Next is enabled only while the Home button's renderer is on,
    /// which serves as the sign that the menu is on screen; otherwise Next is left as it was. A
    /// locked next level disables Next.
    /// </summary>
    public void ShowNextLevelBtn() {
    	if ( m_levelController ) {
		    int levelnum = m_levelController.GetComponent<LevelController>().m_currentLevelNum + 1;   
        	bool unlocked = m_levelController.GetComponent<LevelController>().IsLevelUnlocked( levelnum );

        	//show next level btn or not
        	if ( !unlocked ) {
        		if ( m_btnNext )
        			EZGUIHelpFuncs.EnableGUI( m_btnNext, false, true );
        	} else {
        		if ( m_btnHome && m_btnHome.renderer.enabled ) {
            		if ( m_btnNext )
            			EZGUIHelpFuncs.EnableGUI( m_btnNext, true, true );
            	}
        	}
        }
    }
    
    public void ShowPauseBtn() {
    	if ( m_btnPause )
        	EZGUIHelpFuncs.EnableGUI( m_btnPause, true, true );
    }
    
    
    public void HidePauseBtn() {
    	if ( m_btnPause )
        	EZGUIHelpFuncs.EnableGUI( m_btnPause, false, true );
    }
    
    /// <summary>
    /// Writes Gameplay's remaining balls onto the ball info button's text. A negative count also
    /// swaps the first child's material to m_materialOutOfThrows and is still shown as a negative
    /// number; that swap needs the ball info object to have at least one child.
    /// </summary>
    public void UpdateNumOfThrows() {    	
    	if ( !m_ballInfo ) return;
    	
    	int balls_remaining = m_gameplayController.GetComponent<Gameplay>().GetBallsRemaining();
    	if ( balls_remaining >= 0 ) {
    		m_ballInfo.GetComponent<UIButton>().Text = balls_remaining.ToString();
    		
    	} else {
    		if ( m_materialOutOfThrows )
    			m_ballInfo.transform.GetChild( 0 ).gameObject.renderer.material = m_materialOutOfThrows;
    		
    		m_ballInfo.GetComponent<UIButton>().Text = balls_remaining.ToString();
    		
    	}
    }
    
    /// <summary>
    /// Does the same display update as UpdateNumOfThrows. Then the ExtraBallsController on the ball
    /// info object shows its button only when exactly zero balls remain and hides it for any other
    /// count, negative ones included.
    /// </summary>
    public void TakeFromNumOfThrows() {
    	if ( !m_ballInfo ) return;
    	
    	
    	int balls_remaining = m_gameplayController.GetComponent<Gameplay>().GetBallsRemaining();
    	if ( balls_remaining >= 0 ) {
    		m_ballInfo.GetComponent<UIButton>().Text = balls_remaining.ToString();
    		
    	} else {
    		if ( m_materialOutOfThrows )
    			m_ballInfo.transform.GetChild( 0 ).gameObject.renderer.material = m_materialOutOfThrows;
    		
    		m_ballInfo.GetComponent<UIButton>().Text = balls_remaining.ToString();
    		
    	}
    	
    	//if you are out of balls then show the option to buy more balls
    	if ( balls_remaining == 0 )
    		m_ballInfo.GetComponent<ExtraBallsController>().ShowBtn();
    	else
    		m_ballInfo.GetComponent<ExtraBallsController>().HideBtn();
    	
    }
}
