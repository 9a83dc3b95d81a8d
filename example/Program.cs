// The start: stands for Unity running the game on a device. It keeps PlayerPrefs in a file between
// runs, builds the first scene and reads one command a line from standard input (see README.md).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		PlayerPrefs.Open(Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"));
		Scenes.Start();
		string l_line;
		while((l_line = Console.ReadLine()) != null && Commands.Run(l_line))
		{
		}
	}
}
