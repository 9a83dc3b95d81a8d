using UnityEngine;

/// <summary>
/// One-time rating prompt shown 2 seconds after load; never shown again once either button has been
/// used.
/// </summary>
public class RateApp : MonoBehaviour
{
		public GameObject m_btnClose;
		public GameObject m_btnURL;
		public string m_iOSRatingURL = string.Empty;
		public string m_androidRatingURL = string.Empty;
		GameObject m_UIPauseMenu;
		GameObject m_UITutorial;
		GameObject m_gameplayController;
		GameObject m_constantObj;
		float m_rateTimer = 0f;
		float m_rateTimerMax = 2f;
		bool m_show = true;

		void Awake()
		{
				int hasClicked = PlayerPrefs.GetInt("HasClickedRatedBtn", 0);
				// Destroy runs at the end of the frame, so the rest of Awake still executes,
				// including hiding the tutorial.
				if (hasClicked == 1)
				{
						Destroy(this.gameObject);
				}

				int hasClickedClose = PlayerPrefs.GetInt("HasClickedRatedCloseBtn", 0);
				if (hasClickedClose == 1)
				{
						Destroy(this.gameObject);
				}

				m_gameplayController = GameObject.FindWithTag("Gameplay");
				m_UIPauseMenu = GameObject.FindWithTag ("UIPauseMenu");
				m_UITutorial = GameObject.FindWithTag ("UITutorialSwiping");
				m_constantObj = GameObject.FindWithTag ("ConstantObj");
			
				// Hidden immediately and only revealed by Update after the delay.
				EZGUIHelpFuncs.EnableGUI(gameObject, false, true);

				if (m_UITutorial != null)
				{
						m_UITutorial.GetComponent<UITutorialSwiping>().ShowMenu(false, false);
				}
		}

		void Start()
		{
				if( m_btnClose != null )
				{
						m_btnClose.GetComponent<UIButton>().AddInputDelegate( BtnClose );
				}
		
				if( m_btnURL != null )
				{
						m_btnURL.GetComponent<UIButton>().AddInputDelegate( BtnURL );
				}
		}

		void Update()
		{
				// m_show goes false after the first reveal, so pausing happens once.
				if (m_show == true)
				{
						m_rateTimer = m_rateTimer + Time.deltaTime;

						if (m_rateTimer > m_rateTimerMax)
						{
								if (m_UIPauseMenu != null)
								{
										m_UIPauseMenu.GetComponent<UIPauseMenu>().HidePauseBtn();
								}

								// This statement must come after HidePauseBtn
								if (m_gameplayController != null)
								{
										m_gameplayController.GetComponent<Gameplay>().Pause();
								}


								// Rate object
								EZGUIHelpFuncs.EnableGUI(gameObject, true, true);
								m_show = false;
						}
				}
		}
		
		void BtnClose( ref POINTER_INFO ptr )
		{
				// Close records the dismissal before destroying, so later launches destroy the
				// prompt in Awake.
				if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP || ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
				{
						if (m_constantObj != null)
						{
								m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
						}

						if (m_UIPauseMenu != null)
						{
								m_UIPauseMenu.GetComponent<UIPauseMenu>().ShowPauseBtn();
						}

						// This statement must come after ShowPauseBtn
						if (m_gameplayController != null)
						{
								// Gameplay.Pause is called here as in Update, so the same call is
								// expected to toggle the pause back off.
								m_gameplayController.GetComponent<Gameplay>().Pause();
						}

						EZGUIHelpFuncs.EnableGUI(gameObject, false, true);

						PlayerPrefs.SetInt("HasClickedRatedCloseBtn", 1);

						Destroy(this.gameObject);
				}
		}
		
		void BtnURL( ref POINTER_INFO ptr )
		{
				if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP || ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE_OFF || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
				{
						if (m_constantObj != null)
						{
								m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();
						}
						// The platform's store URL is opened; the prompt stays open after this tap.
#if UNITY_IOS
						Application.OpenURL(m_iOSRatingURL);
#else
						Application.OpenURL(m_androidRatingURL);
#endif
						PlayerPrefs.SetInt("HasClickedRatedBtn", 1);
				}
		}
}
