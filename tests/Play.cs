// What every test starts from: a fresh device, the example's scenes, and the game started.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	TextWriter m_console = Console.Out;
	StringWriter m_output = new StringWriter();

	protected Play()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Console.SetOut(m_output);
		Scenes.Start();
	}

	public void Dispose()
	{
		Console.SetOut(m_console);
	}

	/// <summary>
	/// What the game and the stand-ins wrote since the last call.
	/// </summary>
	protected string Output()
	{
		string l_output = m_output.ToString();
		m_output.GetStringBuilder().Clear();
		return l_output;
	}

	protected static void Run(params string[] a_lines)
	{
		foreach(string l_line in a_lines)
		{
			Commands.Run(l_line);
		}
	}

	protected static GameObject Find(string a_name)
	{
		return Engine.Objects.Find(a_obj => a_obj.name == a_name);
	}

	protected static T Tagged<T>(string a_tag) where T : Component
	{
		return GameObject.FindWithTag(a_tag).GetComponent<T>();
	}

	protected static bool Shown(string a_name)
	{
		return Find(a_name).renderer.enabled;
	}

	protected static string Text(string a_name)
	{
		return Find(a_name).GetComponent<SpriteText>() != null ? Find(a_name).GetComponent<SpriteText>().Text : Find(a_name).GetComponent<UIButton>().Text;
	}

	/// <summary>
	/// Splash to the zone menu; then, for a level, the tutorial counts as done and the level is
	/// unlocked, as for a player who got there before.
	/// </summary>
	protected static void Start(int a_level = 0)
	{
		Run("wait 3.2");
		if(a_level > 0)
		{
			PlayerPrefs.SetInt("TutorialDone", 1);
			Tagged<LevelController>("LevelController").m_currentLevelNum = a_level - 1;
			Tagged<LevelController>("LevelController").UnlockNextLevel();
			Run("tap zone1", "tap " + a_level);
		}
	}
}
