// Stand-ins for the ad plugins (AdMob for Android, RevMob) and PlayHaven's content requester. No ad
// service is reached; each call writes what it was asked.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AdMobAndroidAd
{
	SMART_BANNER
}

public enum AdMobAdPlacement
{
	BOTTOM_CENTER
}

public static class AdMobAndroid
{
	public static void setTestDevices(string[] a_deviceIds)
	{
		Console.WriteLine("AdMob: test devices " + string.Join(", ", a_deviceIds));
	}

	public static void init(string a_publisherId)
	{
		Console.WriteLine("AdMob: init " + a_publisherId);
	}

	public static void createBanner(AdMobAndroidAd a_type, AdMobAdPlacement a_placement)
	{
		Console.WriteLine("AdMob: banner " + a_type + " created at " + a_placement);
	}

	public static void refreshAd()
	{
		Console.WriteLine("AdMob: banner refreshed");
	}
}

/// <summary>
/// What RevMob reports ad events to.
/// </summary>
public interface IRevMobListener
{
}

public class RevMob
{
	public static RevMob Start(Dictionary<string, string> a_appIds, string a_listenerName)
	{
		Console.WriteLine("RevMob: session started for " + a_listenerName);
		return new RevMob();
	}

	public void ShowFullscreen()
	{
		Console.WriteLine("RevMob: full-screen ad shown");
	}
}

namespace PlayHaven
{
	public class PlayHavenContentRequester : MonoBehaviour
	{
		public void Request()
		{
			Console.WriteLine("PlayHaven: content requested");
		}
	}
}
