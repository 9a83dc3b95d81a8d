// Stand-in for Unity's Time, Input, Touch, Screen, PlayerPrefs, Application, WWW and
// iPhoneSettings. What the device would do (touches, network state, stored preferences) is set by
// the host; outside effects write one console line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1.0f;
		public static readonly float fixedDeltaTime = 0.02f;

		/// <summary>
		/// The frame's seconds scaled by timeScale, so 0 while the game is paused.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>
	/// Set by the host, as the device reports it.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool touchSupported = true;

		public static int touchCount
		{
			get { return touches.Length; }
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static bool showCursor = true;
	}

	/// <summary>
	/// Kept in memory, and in a file once the host opens one, as a device keeps them between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_values = new Dictionary<string, string>();
		static string s_path;

		public static void Open(string a_path)
		{
			s_path = a_path;
			s_values.Clear();
			if(File.Exists(a_path))
			{
				foreach(string l_line in File.ReadAllLines(a_path))
				{
					string[] l_parts = l_line.Split('\t');
					s_values[l_parts[0]] = l_parts[1];
				}
			}
		}

		public static void DeleteAll()
		{
			s_path = null;
			s_values.Clear();
		}

		public static int GetInt(string a_key, int a_default)
		{
			int l_value;
			return int.TryParse(GetString(a_key, ""), out l_value) ? l_value : a_default;
		}

		public static void SetInt(string a_key, int a_value)
		{
			SetString(a_key, a_value.ToString());
		}

		public static string GetString(string a_key, string a_default)
		{
			string l_value;
			return s_values.TryGetValue(a_key, out l_value) ? l_value : a_default;
		}

		public static void SetString(string a_key, string a_value)
		{
			s_values[a_key] = a_value;
			if(s_path != null)
			{
				List<string> l_lines = new List<string>();
				foreach(KeyValuePair<string, string> l_pair in s_values)
				{
					l_lines.Add(l_pair.Key + "\t" + l_pair.Value);
				}
				File.WriteAllLines(s_path, l_lines);
			}
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>
		/// Loads at the end of the frame, with the builder the host registered for the scene.
		/// </summary>
		public static void LoadLevel(string a_name)
		{
			Engine.s_pendingLoad = a_name;
		}

		public static void OpenURL(string a_url)
		{
			Console.WriteLine("URL opened: " + a_url);
		}
	}

	/// <summary>
	/// Fetches a file or http URL for real when it is made, so the frame waits for it.
	/// </summary>
	public class WWW
	{
		public readonly string text = "";
		public readonly string error;

		public WWW(string a_url)
		{
			try
			{
				Uri l_uri = new Uri(a_url);
				if(l_uri.IsFile)
				{
					text = File.ReadAllText(l_uri.LocalPath);
				}
				else
				{
					using(HttpClient l_client = new HttpClient())
					{
						text = l_client.GetStringAsync(l_uri).Result;
					}
				}
			}
			catch(Exception l_error)
			{
				error = l_error.GetBaseException().Message;
			}
		}
	}

	public enum iPhoneNetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class iPhoneSettings
	{
		/// <summary>
		/// Set by the host, as the device reports its network.
		/// </summary>
		public static iPhoneNetworkReachability internetReachability = iPhoneNetworkReachability.NotReachable;
	}
}
