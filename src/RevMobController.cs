using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RevMobController : MonoBehaviour, IRevMobListener 
{
	public bool m_debug = true;
	public string[] m_sceneNamesToShowAd;
	public bool m_sceneNameContainsString = true;
	
	public int m_showAdFrequency = 1;
	private string m_sceneCountStr = "sceneCount";
	
	public string m_fetchDataURL = string.Empty;
	private bool m_doneFetchingData = false;
	
	private static readonly Dictionary<string, string> appIds = new Dictionary<string, string> 
	{
		{ "Android", "YOUR_REVMOB_ANDROID_APP_ID" },
		{ "IOS", "YOUR_REVMOB_IOS_APP_ID" }
	};
		
	private string m_appID = string.Empty;
	public string m_appIDiOS = string.Empty;
	public string m_appIDAndroid = string.Empty;
	
	private string m_appIDStore = string.Empty;
	
	RevMob revmob;
		
	private string m_previousSceneName = string.Empty;
	
	private bool m_isConnectedToInternet = false;
	public bool IsConnectedToInternet()
	{
		return m_isConnectedToInternet;
	}
	
	void Awake()
	{
		DontDestroyOnLoad(this);
		
		if(m_debug) print("Creating RevMob Session");
		
#if UNITY_ANDROID		
		{
			revmob = RevMob.Start(appIds, "RevMobController");
			m_appID = m_appIDAndroid;
		}
#endif
		
#if UNITY_IOS
		{
			revmob = RevMob.Start(appIds, "RevMobController");
			m_appID = m_appIDiOS;
		}
#endif
	}
	
	void Start()
	{
		RefreshCheckInternetConnection();
		if(IsConnectedToInternet())
		{
			StartCoroutine(FetchData());
		}
	}

	void OnApplicationPause(bool a_paused)
	{
		if(!a_paused)
		{
			RefreshCheckInternetConnection();
			if(IsConnectedToInternet())
			{
				StartCoroutine(FetchData());
			}
		}
	}
	
	void Update()
	{
		if(m_previousSceneName != Application.loadedLevelName)
		{			
			foreach (string name in m_sceneNamesToShowAd) 
			{  
				bool sceneMatches = false;
				
				if(m_sceneNameContainsString)
				{
					if(Application.loadedLevelName.Contains(name))
					{
						sceneMatches = true;
					}
				}
				else
				{
					if(Application.loadedLevelName == name)
					{
						sceneMatches = true;
					}
				}
				
				if(sceneMatches)
				{	
					int sceneCount = PlayerPrefs.GetInt(m_sceneCountStr, 0);
					if(m_debug) print("SC: " + sceneCount + " & SCF: " + m_showAdFrequency);
					if(sceneCount >= m_showAdFrequency)
					{
						sceneCount = 0;
						if (revmob != null)  
						{
							revmob.ShowFullscreen();
						}
					}
					else
					{
						sceneCount++;
					}
					
					PlayerPrefs.SetInt(m_sceneCountStr, sceneCount);
				}
       		}
			
			m_previousSceneName = Application.loadedLevelName;
		}
	}
	
	public void AdDidReceive (string revMobAdType) { 
		if(m_debug) print("Ad did receive.");
	}
	
	public void AdDidFail (string revMobAdType) { 
		if(m_debug) print("Ad did fail.");
	}

	public void AdDisplayed (string revMobAdType) {
		if(m_debug) print("Ad displayed.");
	}

	public void UserClickedInTheAd (string revMobAdType) { 
		if(m_debug) print("Ad clicked.");
	}

	public void UserClosedTheAd (string revMobAdType) { 
		if(m_debug) print("Ad closed.");
	}
	
	public void InstallDidReceive (string revMobAdType) { 
	}
	
	public void InstallDidFail (string revMobAdType) { 
	}
	
	
	IEnumerator FetchData()
	{
		m_doneFetchingData = false;
		WWW www = new WWW(m_fetchDataURL);
		
		if(m_debug) print("URL: " + m_fetchDataURL);
		
		yield return www;
		
		if (www.error != null) 
		{
			if(m_debug) print("www.error: " + www.error);
		}
		else 
		{
			string textBody = www.text;
			
			if(textBody == string.Empty)
			{
				if(m_debug) print("page error - EMPTY STR");
			}
			else if(textBody[0].ToString() == "<")
			{
				if(m_debug) print("page error - 404");
			}
			else 
			{
				if(m_debug) print ("textBody: " + textBody);
				
				if(textBody != string.Empty) 
				{
					string[] strings = textBody.Split('^');
					
					string strKey = string.Empty;
					string strValue = string.Empty;
					
					foreach (string tmpStr in strings) 
					{	
						if((tmpStr == "appID" || tmpStr == "frequency") && strKey == string.Empty)
						{
							strKey = tmpStr;
							if(m_debug) print("strKey: " + strKey);
							continue;
						}
						else if(strKey == "appID")
						{
							strValue = tmpStr;
							if(m_debug) print("strValue: " + strValue);
							m_appIDStore = strValue;
						}
						else if(strKey == "frequency")
						{
							strValue = tmpStr;
							if(m_debug) print("strValue: " + strValue);
							
							if(m_appID == m_appIDStore)
							{
								m_showAdFrequency = int.Parse(tmpStr);
								if(m_debug) print("*** -> replacing m_showAdFrequency with: " + m_showAdFrequency);
								m_appIDStore = string.Empty;
							}
						}
						
						strKey = string.Empty;
					}
				}
			} 
		}
		
		m_doneFetchingData = true;
	}
	
	public void RefreshCheckInternetConnection()
	{
		m_isConnectedToInternet = false;
		if(iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaCarrierDataNetwork || 
			iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaLocalAreaNetwork)
		{
			m_isConnectedToInternet = true;
		}
		
		if(m_debug) print("m_isConnectedToInternet: " + m_isConnectedToInternet);
	}
}
