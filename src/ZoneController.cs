/*
 * Main zone-select menu: Awake finds shared scene objects by tag and decides whether to fire a
 * PlayHaven content request, Start attaches tap handlers to the assigned buttons and preloads
 * store data for the second zone, and FixedUpdate keeps asking the level controller to refresh
 * zone status. Each tap handler plays the shared button sound first, then loads a scene, opens a
 * URL or starts a purchase. For an unlocked zone, the zone number is stored on the level
 * controller before the zone scene loads.
 */
using UnityEngine;

public class ZoneController : MonoBehaviour 
{
	public GameObject m_zone1;
	public GameObject m_zone2;
	public GameObject m_zone3;
	public GameObject m_options;
	public GameObject m_game1;
	public GameObject m_game2;
	public GameObject m_facebook;
	public PlayHaven.PlayHavenContentRequester m_pHCR;

	public string m_game1URLAndroid = string.Empty;
	public string m_game1URLiOS = string.Empty;

	public string m_game2URLAndroid = string.Empty;
	public string m_game2URLiOS = string.Empty;

	public string m_facebookURL = string.Empty;

	/// <summary>
	/// Prefix for store product codes: a zone whose m_zoneNum is 3 maps to "wd2_zone3". The same
	/// code is used when preloading and when purchasing.
	/// </summary>
	private string m_IAPExt = "wd2_";

	/// <summary>
	/// Found by tag in Awake. Each can be null if no object carries the tag, so every use checks it
	/// first.
	/// </summary>
	private GameObject m_levelController;
	private GameObject m_inAppPurchases;

	private GameObject m_constantObj;

	// Use this for initialization
	void Awake () 
	{
		m_levelController = GameObject.FindWithTag("LevelController");
		m_inAppPurchases = GameObject.FindWithTag("InAppPurchases");

		m_constantObj = GameObject.FindWithTag("ConstantObj");

		// The flag reads 0 on the very first run, so no request is made then. It is set to 1 just
		// below, so every later Awake with m_pHCR assigned makes the request.
		if ((m_pHCR) && (PlayerPrefs.GetInt("PlayHavenCheck-Zones-OnStart", 0) > 0))
		{
			m_pHCR.Request();
		}

		PlayerPrefs.SetInt("PlayHavenCheck-Zones-OnStart", 1);
	}

	void Start()
	{
		// Zones marked coming soon get no input delegate, so taps on them do nothing.
		if ((m_zone1) && (!m_zone1.GetComponent<ObjZone>().m_comingSoon))
		{
			m_zone1.GetComponent<UIButton>().AddInputDelegate(Zone1Input);
		}

		if ((m_zone2) && (!m_zone2.GetComponent<ObjZone>().m_comingSoon))
		{
			m_zone2.GetComponent<UIButton>().AddInputDelegate(Zone2Input);
		}

		if ((m_zone3) && (!m_zone3.GetComponent<ObjZone>().m_comingSoon))
		{
			m_zone3.GetComponent<UIButton>().AddInputDelegate(Zone3Input);
		}

		if (m_options)
			m_options.GetComponent<UIButton>().AddInputDelegate(Options);

		if (m_game1)
			m_game1.GetComponent<UIButton>().AddInputDelegate(Game1);

		if (m_game2)
			m_game2.GetComponent<UIButton>().AddInputDelegate(Game2);

		if (m_facebook)
			m_facebook.GetComponent<UIButton>().AddInputDelegate(Facebook);

		// Only the second zone's product is preloaded. For m_zoneNum 2 the code list is
		// {"wd2_zone2"}.
		if (m_zone2)
		{
			string[] productCodes = new string[] {m_IAPExt + "zone" + m_zone2.GetComponent<ObjZone>().m_zoneNum};
	
			if (m_inAppPurchases)
				m_inAppPurchases.GetComponent<InAppPurchases>().LoadProductData(productCodes);
		}
	}

	void FixedUpdate()
	{
		// Runs on every physics step, not on every rendered frame.
		if (m_levelController)
			m_levelController.GetComponent<LevelController>().GetAllZoneStatus();
	}

	void Zone1Input(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (m_constantObj)
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

			// All three objects must exist. Without the purchases object, even an unlocked zone
			// cannot be entered.
			if ((m_zone1) && (m_levelController) && (m_inAppPurchases))
			{
				if (!m_zone1.GetComponent<ObjZone>().IsLocked())
				{
					// The current zone is stored before the scene load. The scene name is "zone"
					// plus the number, so zone number 4 loads "zone4".
					m_levelController.GetComponent<LevelController>().m_currentZone = m_zone1.GetComponent<ObjZone>().m_zoneNum;
					if (m_constantObj)
						m_constantObj.GetComponent<ConstantObj>().LoadLevel("zone" + m_zone1.GetComponent<ObjZone>().m_zoneNum, true);
				}
				else
				{
					// A locked zone starts a purchase of its product code instead, with false as
					// the second argument.
					m_inAppPurchases.GetComponent<InAppPurchases>().PurchaseProduct(m_IAPExt + "zone" + m_zone1.GetComponent<ObjZone>().m_zoneNum, false);
				}
			}
		}
	}

	/// <summary>
	/// Same flow as Zone1Input, for the second zone button.
	/// </summary>
	void Zone2Input(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (m_constantObj)
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

			if ((m_zone2) && (m_levelController) && (m_inAppPurchases))
			{
				if (!m_zone2.GetComponent<ObjZone>().IsLocked())
				{
					m_levelController.GetComponent<LevelController>().m_currentZone = m_zone2.GetComponent<ObjZone>().m_zoneNum;
					if (m_constantObj)
						m_constantObj.GetComponent<ConstantObj>().LoadLevel("zone" + m_zone2.GetComponent<ObjZone>().m_zoneNum, true);
				}
				else
				{
					m_inAppPurchases.GetComponent<InAppPurchases>().PurchaseProduct(m_IAPExt + "zone" + m_zone2.GetComponent<ObjZone>().m_zoneNum, false);
				}
			}
		}
	}

	/// <summary>
	/// Same flow as Zone1Input, for the third zone button.
	/// </summary>
	void Zone3Input(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (m_constantObj)
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

			if ((m_zone3) && (m_levelController) && (m_inAppPurchases))
			{
				if (!m_zone3.GetComponent<ObjZone>().IsLocked())
				{
					m_levelController.GetComponent<LevelController>().m_currentZone = m_zone3.GetComponent<ObjZone>().m_zoneNum;
					if (m_constantObj)
						m_constantObj.GetComponent<ConstantObj>().LoadLevel("zone" + m_zone3.GetComponent<ObjZone>().m_zoneNum, true);
				}
				else
				{
					m_inAppPurchases.GetComponent<InAppPurchases>().PurchaseProduct(m_IAPExt + "zone" + m_zone3.GetComponent<ObjZone>().m_zoneNum, false);
				}
			}
		}
	}

	void Options(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (m_constantObj)
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

			// Loads the "options" scene directly through Application, unlike zone scenes, which
			// load through ConstantObj.
			Application.LoadLevel("options");
		}
	}

	void Game1(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (m_constantObj)
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

			// The URL opens only when the purchases object was found. The Android URL field is the
			// one passed here.
			if (m_inAppPurchases)
			{
				Application.OpenURL(m_game1URLAndroid);
			}
		}
	}

	void Game2(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (m_constantObj)
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

			if (m_inAppPurchases)
			{
				Application.OpenURL(m_game2URLAndroid);
			}
		}
	}

	void Facebook(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (m_constantObj)
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectBtn();

			// Opens m_facebookURL as is. It is an empty string unless set on the component.
			Application.OpenURL(m_facebookURL);
		}
	}
}
