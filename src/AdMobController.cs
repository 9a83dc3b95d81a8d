/*
 * Creates an AdMob smart banner on Android when the object starts and keeps the object alive
 * across scene loads. Update reloads the ad on a timer, and the banner is created again whenever
 * the app returns from pause.
 */
using UnityEngine;

public class AdMobController : MonoBehaviour
{
	public string adMobPublisherId;
	[SerializeField] public AdMobAdPlacement placement = AdMobAdPlacement.BOTTOM_CENTER;
	
	private float m_bannerRefreshTimer = 0.0f;
    public float m_refreshBannerEvery = 15.0f;
	
	private bool _bannerCreated = false;

	private void Awake()
	{  
        //Keep this gameobject alive between levels  
        DontDestroyOnLoad(gameObject); 
	}

    // Use this for initialization
    void Start ()
	{
        string[] testDeviceIds = { "YOUR_TEST_DEVICE_ID" };
        AdMobAndroid.setTestDevices(testDeviceIds);
 
        if (!_bannerCreated)
        {
            createBanner();
        }
        _bannerCreated = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
        m_bannerRefreshTimer += Time.deltaTime;
        // The check is strictly greater, so with the default 15 the ad reloads just after 15
        // seconds of play and the timer restarts from zero.
        if (m_bannerRefreshTimer > m_refreshBannerEvery)
        {
            AdMobAndroid.refreshAd();
            m_bannerRefreshTimer = 0.0f;
        }
	}
	
	void OnApplicationPause(bool isPaused)
	{
		if (isPaused == false)
		{
            createBanner(); 
		}
	}
	
	/// <summary>
	/// Both init and createBanner run on each call, so resuming from pause repeats the full setup.
	/// </summary>
	void createBanner()
	{
		AdMobAndroid.init(adMobPublisherId);
        AdMobAndroid.createBanner(AdMobAndroidAd.SMART_BANNER, placement);
	}
}
