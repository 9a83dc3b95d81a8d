/*
 * Drives the end-of-level results screen. Awake finds shared scene objects by tag, wires Home,
 * Replay, Levels and Next, greys out the three stars and hides the screen. Enable(true) disables
 * the pause menu, destroys the player input, info, tutorial and tip objects, and pauses the music.
 * UpdateResults reads the star count and level from Gameplay and LevelController, keeps a
 * per-level "next" flag and a best star count in EncryptedPlayerPrefs, sets the star icons and
 * comment text, and unlocks the next level once the flag is set. The button handlers resume the
 * music before leaving.
 */
using UnityEngine;

public class UIResults : MonoBehaviour {


    public GameObject	m_comment;
    public GameObject	m_stats;
    public GameObject	m_btnHome;
    public GameObject	m_btnReply;
    public GameObject	m_btnLevels;
    public GameObject	m_btnNext;
    public GameObject	m_star1;
    public GameObject	m_star2;
    public GameObject	m_star3;
    public GameObject 	m_audioSuccess;
    public GameObject 	m_audioFail;


    private GameObject	m_playerInput;
    private GameObject	m_UIPauseMenu;
    private GameObject	m_UIInfo;
    private GameObject	m_UITutorial;
    private GameObject	m_UITip;
	private GameObject	m_UnlockLevelController;
    
    private GameObject m_gameplayController;
    private GameObject m_levelController;
    private GameObject m_constantObj;
    
    /// <summary>
    /// UpdateResults overwrites this from Gameplay.GetStarHitCount() at its start, so a value
    /// passed to SetStarsHit only lasts until then.
    /// </summary>
    private int m_starsHit;

	public void SetStarsHit ( int a_num ) {
		m_starsHit = a_num;
	}
	
    /// <summary>
    /// Awake ends with Enable(false), which still runs ShowNextLevelBtn. If the following level is
    /// already unlocked, the saved "next" flag for the current level is therefore written at scene
    /// start.
    /// </summary>
    void Awake() {
    	m_gameplayController = GameObject.FindWithTag( "Gameplay" );
        m_levelController = GameObject.FindWithTag( "LevelController" );
        m_constantObj = GameObject.FindWithTag( "ConstantObj" );
        m_UIInfo = GameObject.FindWithTag( "UIInfo" );
        m_UITutorial = GameObject.FindWithTag( "UITutorial" );
        m_UIPauseMenu = GameObject.FindWithTag( "UIPauseMenu" );
        m_playerInput = GameObject.FindWithTag( "PlayerInput" );
        m_UITip = GameObject.FindWithTag( "UITip" );
        m_UnlockLevelController = GameObject.FindWithTag( "UnlockLevelController" );
        
          
        if ( m_btnHome )
            m_btnHome.GetComponent<UIButton>().AddInputDelegate( BtnHome );
        
        if ( m_btnReply )
            m_btnReply.GetComponent<UIButton>().AddInputDelegate( BtnReply );
        
        if ( m_btnLevels )
            m_btnLevels.GetComponent<UIButton>().AddInputDelegate( BtnLevels);
        
        if ( m_btnNext )
            m_btnNext.GetComponent<UIButton>().AddInputDelegate( BtnNext );
        
        // SetDisabled(false, false, false) is the same state UpdateResults gives an unearned star.
        if ( m_star1 )
        	m_star1.GetComponent<ObjGUI>().SetDisabled( false, false, false );
        
        if ( m_star2 )
        	m_star2.GetComponent<ObjGUI>().SetDisabled( false, false, false );
        
        if ( m_star3 )
        	m_star3.GetComponent<ObjGUI>().SetDisabled( false, false, false );
        
        Enable( false );
    }

    /// <summary>
    /// For current level 5 this asks whether level 6 is unlocked. If it is, Next is enabled only
    /// while the Home button renders, and the key "zone{zone}level{current}next" is set to 1, e.g.
    /// "zone2level5next". UpdateResults reads that key to decide whether stars are awarded. If it
    /// is not, Next is disabled.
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
            	
            	//Hit the next button indication
            	if ( m_levelController ) {
					int currentlevelnum = m_levelController.GetComponent<LevelController>().m_currentLevelNum;
					int zonenum = m_levelController.GetComponent<LevelController>().m_currentZone;
					EncryptedPlayerPrefs.SetInt( "zone" + zonenum + "level" + currentlevelnum + "next", 1 );
				}
        	}
        }
    }    
    
    /// <summary>
    /// Resumes the music paused by Enable(true) and unpauses Gameplay before loading the "zones"
    /// scene. Replay and Levels do the same; Next resumes the music on every accepted tap but
    /// unpauses only when a next level exists.
    /// </summary>
    void BtnHome ( ref POINTER_INFO ptr ) {
    	if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ) {
    		if ( m_constantObj )
    			m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

    		if ( m_constantObj )
    			m_constantObj.GetComponent<ConstantObj>().PauseMusic( false );

    		if ( m_gameplayController )
	    		m_gameplayController.GetComponent<Gameplay>().UnPause();
	    	
	    	if ( m_constantObj )
	    		m_constantObj.GetComponent<ConstantObj>().LoadLevel( "zones", false );
    	}
    }
    
    /// <summary>
    /// Reloads the active scene by its name after counting a replay for it.
    /// </summary>
    void BtnReply ( ref POINTER_INFO ptr ) {
    	if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ) {
    		if ( m_constantObj )
    			m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

    		if ( m_constantObj )
    			m_constantObj.GetComponent<ConstantObj>().PauseMusic( false );

    		if ( m_gameplayController )
	    		m_gameplayController.GetComponent<Gameplay>().UnPause();
	    		
	    	
	    	if ( m_constantObj ) {
	    		m_constantObj.GetComponent<ConstantObj>().IncReplyBtnHits( Application.loadedLevelName );
	    		m_constantObj.GetComponent<ConstantObj>().LoadLevel( Application.loadedLevelName, false );
	    	}
    	}
    }
    
    /// <summary>
    /// Loads the level select scene "zone" plus m_currentZone, e.g. "zone3", only when both
    /// ConstantObj and LevelController were found.
    /// </summary>
    void BtnLevels ( ref POINTER_INFO ptr ) {
    	if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ) {
    		if ( m_constantObj )
    			m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

    		if ( m_constantObj )
    			m_constantObj.GetComponent<ConstantObj>().PauseMusic( false );

    		if ( m_gameplayController )
	    		m_gameplayController.GetComponent<Gameplay>().UnPause();
	    	
	    	if ( m_constantObj && m_levelController ) {
	        	m_constantObj.GetComponent<ConstantObj>().LoadLevel( "zone" + m_levelController.GetComponent<LevelController>().m_currentZone, false );
	        }
    	}
    }
    
    /// <summary>
    /// A result of -1 from GetNextLevelNum leaves the tap with only the sound and the music
    /// resumed. Otherwise m_currentLevelNum is updated and "zone{zone}level{next}" is loaded.
    /// </summary>
    void BtnNext ( ref POINTER_INFO ptr ) {
    	if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE
    	|| ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE ) {
    		if ( m_constantObj )
    			m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

    		if ( m_constantObj )
    			m_constantObj.GetComponent<ConstantObj>().PauseMusic( false );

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
    /// The destroys are one-way: Enable(false) brings none of those objects back, and afterwards
    /// their fields test false in Unity's null check, so later calls skip them. ShowNextLevelBtn
    /// runs on both calls, while the unlock refresh and the music pause happen only when enabling.
    /// </summary>
    public void Enable( bool a_enable ) {
   		if ( a_enable && m_UIPauseMenu )
    		m_UIPauseMenu.GetComponent<UIPauseMenu>().Enable( false );
    		
    	if ( a_enable && m_playerInput )
    		Destroy( m_playerInput );
    	
    	if ( a_enable && m_UIInfo )
    		Destroy( m_UIInfo );
    		
    	if ( a_enable && m_UITutorial )
    		Destroy( m_UITutorial );
    	

    	if ( a_enable && m_UITip )
    		Destroy( m_UITip );
    	
    	
    	EZGUIHelpFuncs.EnableGUI( this.gameObject, a_enable, true );
    	
    	ShowNextLevelBtn();


        if ( m_UnlockLevelController && a_enable )
       		m_UnlockLevelController.GetComponent<UnlockLevelController>().RefreshDisplay();
        
        //pause music for the results screen
        if ( a_enable && m_constantObj )
        	m_constantObj.GetComponent<ConstantObj>().PauseMusic( true );
    }
    
    /// <summary>
    /// Returns without changing anything unless Gameplay, LevelController and all three stars were
    /// found. Sounds play only if ConstantObj reports effects enabled and the clip is not already
    /// playing, and a failed run also shakes the Replay button.
    /// </summary>
    public void UpdateResults( bool a_unlockLevel ) {
    	if ( !m_gameplayController 
    	|| !m_star1 || !m_star2 || !m_star3 || !m_levelController )
    		return;
    		
    	m_starsHit = m_gameplayController.GetComponent<Gameplay>().GetStarHitCount();
    	int levelnum = m_levelController.GetComponent<LevelController>().m_currentLevelNum;
        int zonenum = m_levelController.GetComponent<LevelController>().m_currentZone;
        int throws = m_gameplayController.GetComponent<Gameplay>().GetBallsThrown();
        
        
        //get next level btn hit status
        int next_hit = EncryptedPlayerPrefs.GetInt( "zone" + zonenum + "level" + levelnum + "next", 0 );
        
        //update the results screen
        if ( a_unlockLevel ) {
        
        	//play success sound
    		if ( m_audioSuccess && m_constantObj && m_constantObj.GetComponent<ConstantObj>().GetEffectsEnabled() )
    			if ( !m_audioSuccess.audio.isPlaying )
					m_audioSuccess.audio.Play();
        
        } else {
        	
        	//play fail sound
    		if ( m_audioFail && m_constantObj && m_constantObj.GetComponent<ConstantObj>().GetEffectsEnabled() )
    			if ( !m_audioFail.audio.isPlaying )
					m_audioFail.audio.Play();
        	
        	//shake the reply screen
        	if ( m_btnReply )
        		m_btnReply.GetComponent<ObjGUI>().EnableiTween( true );
        }
        
        
        //Unlock results vars to the save file
        if ( next_hit == 0 ) {
        	// The flag only moves from 0 to 1 here, on an unlocking run. Once it is saved as 1 it
        	// stays, so a later failed run still reaches the star branch below.
        	if ( a_unlockLevel ) {
				next_hit = 1;
        		EncryptedPlayerPrefs.SetInt( "zone" + zonenum + "level" + levelnum + "next", next_hit );
        	}
        	else
			{
        		next_hit = 0;
			}
        }
		
		string result_text = "";
		int stars_hit = 0;
		// Stars count only when the flag is 1. For example, flag 1 with 2 stars hit gives "Good
		// Effort", lights stars one and two with SetDisabled(true, true, false), leaves star three
		// unlit and sets stars_hit to 2. Flag 0 gives "Try Again" with no stars, whatever was hit.
		if ( next_hit == 1 ) {

        if ( m_starsHit >= 3 ) {
        	result_text = "Excellent!";
        	m_star1.GetComponent<ObjGUI>().SetDisabled( true, true, false );
        	m_star2.GetComponent<ObjGUI>().SetDisabled( true, true, false );
        	m_star3.GetComponent<ObjGUI>().SetDisabled( true, true, false );
        	stars_hit = 3;
        } else if ( m_starsHit >= 2 ) {
        	result_text = "Good Effort";
        	m_star1.GetComponent<ObjGUI>().SetDisabled( true, true, false );
        	m_star2.GetComponent<ObjGUI>().SetDisabled( true, true, false );
        	m_star3.GetComponent<ObjGUI>().SetDisabled( false, false, false );
        	stars_hit = 2;
        } else if ( m_starsHit >= 1 ) {
        	result_text = "Nice Try";
        	m_star1.GetComponent<ObjGUI>().SetDisabled( true, true, false );
        	m_star2.GetComponent<ObjGUI>().SetDisabled( false, false, false );
        	m_star3.GetComponent<ObjGUI>().SetDisabled( false, false, false );
        	stars_hit = 1;
        } else {
        	result_text = "No Stars?";
        	m_star1.GetComponent<ObjGUI>().SetDisabled( false, false, false );
        	m_star2.GetComponent<ObjGUI>().SetDisabled( false, false, false );
        	m_star3.GetComponent<ObjGUI>().SetDisabled( false, false, false );
        }
        
		} else {
			result_text = "Try Again";
			m_star1.GetComponent<ObjGUI>().SetDisabled( false, false, false );
       		m_star2.GetComponent<ObjGUI>().SetDisabled( false, false, false );
       		m_star3.GetComponent<ObjGUI>().SetDisabled( false, false, false );
       		stars_hit = 0;
		}
        
        //update the star count
        int num_stars = EncryptedPlayerPrefs.GetInt( "zone" + zonenum + "level" + levelnum + "stars", 0 );
        // The saved best only rises: a saved 2 with this run's 1 stays 2, while a 3 replaces it.
        if ( m_levelController && stars_hit > num_stars ) {
        	EncryptedPlayerPrefs.SetInt( "zone" + zonenum + "level" + levelnum + "stars", stars_hit );
        }
        
        
        //hide next level btn if level wasn't unlocked
        //otherwise unlock the next level
        num_stars = EncryptedPlayerPrefs.GetInt( "zone" + zonenum + "level" + levelnum + "stars", 0 );
        // The else branch runs when next_hit is positive or the Next button is unassigned. It
        // enables Next and, on an unlocking run, shakes it, then calls UnlockNextLevel and hides
        // the unlock message.
        if ( m_btnNext && next_hit <= 0 ) {
        	EZGUIHelpFuncs.EnableGUI( m_btnNext, false, true );
        } else {
        	if ( m_btnNext ) {
        		EZGUIHelpFuncs.EnableGUI( m_btnNext, true, true );
        		
        		//shake the button
        		if ( a_unlockLevel )
	        		m_btnNext.GetComponent<ObjGUI>().EnableiTween( true );
        	}
        	
        	//unlock the next level
        	if ( m_levelController )
        		m_levelController.GetComponent<LevelController>().UnlockNextLevel();
        		
        	//destory unlock level msg
        	if ( m_UnlockLevelController )
				EZGUIHelpFuncs.EnableGUI( m_UnlockLevelController, false, true );
        }
        
        
        // update comment
        if ( m_comment )
	       	m_comment.GetComponent<SpriteText>().Text = result_text;
	       
	    // update stats    
       	if ( m_stats )
       		m_stats.GetComponent<SpriteText>().Text = "";
    }

}
