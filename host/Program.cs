// The start: Unity's part. Fills the scene and prefab tables, opens a scene and runs frames, printing the log.
// usage: dotnet run --project host [-- SCENE [FRAMES] [--online] [--corporate NAME] [--rich]]
using System;
using System.Linq;
using UnityEngine;
using zalsario;

public static class Program
{
	public static int Main (string[] args)
	{
		string[] plain = args.Where (a => !a.StartsWith ("--")).ToArray ();
		string scene = plain.Length > 0 ? plain [0] : "main";
		int frames = plain.Length > 1 ? int.Parse (plain [1]) : 300;
		int corporate = Array.IndexOf (args, "--corporate");
		GameScenes.settings.useNetworking = args.Contains ("--online");
		GameScenes.settings.RichMode = args.Contains ("--rich");
		if (corporate >= 0)
			GameScenes.settings.corporateSettings = (CORPORATE_SETTINGS)Enum.Parse (typeof(CORPORATE_SETTINGS), args [corporate + 1]);
		GameScenes.Register ();
		GameScenes.Open (scene);
		Engine.Step (frames);
		Console.WriteLine ("ran " + frames + " frames of scene " + scene + "; objects: " + string.Join (", ", GameScenes.Roots ()));
		return 0;
	}
}
