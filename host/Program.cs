// The start: Unity's part. Fills the scene and prefab tables, opens a scene and runs frames, printing the log.
// usage: dotnet run --project host [-- SCENE [FRAMES] [--online] [--corporate NAME] [--rich] [--key KEYCODE] [--click LABEL]… [--direct]]
// --key presses a key once the scene is open; each --click queues one click on the next GUI button drawn with that label.
// A SCENE other than main is entered as the player does (title touch → hub → scene); --direct opens it alone.
using System;
using System.Linq;
using UnityEngine;
using zalsario;

public static class Program
{
	public static int Main (string[] args)
	{
		string[] plain = args.Where ((a, i) => !a.StartsWith ("--") && (i == 0 || args [i - 1] != "--click" && args [i - 1] != "--key" && args [i - 1] != "--corporate")).ToArray ();
		string scene = plain.Length > 0 ? plain [0] : "main";
		int frames = plain.Length > 1 ? int.Parse (plain [1]) : 300;
		int corporate = Array.IndexOf (args, "--corporate");
		GameScenes.settings.useNetworking = args.Contains ("--online");
		GameScenes.settings.RichMode = args.Contains ("--rich");
		GameScenes.settings.enableGameEvents = args.Contains ("--events");
		if (corporate >= 0)
			GameScenes.settings.corporateSettings = (CORPORATE_SETTINGS)Enum.Parse (typeof(CORPORATE_SETTINGS), args [corporate + 1]);
		GameScenes.Register ();
		if (scene == "main" || args.Contains ("--direct"))
			GameScenes.Open (scene);
		else
			GameScenes.Enter (scene);
		for (int i = 0; i < args.Length - 1; i++)
			if (args [i] == "--click")
				GUI.QueueClick (args [i + 1]);
			else if (args [i] == "--key")
				Input.SetKey ((KeyCode)Enum.Parse (typeof(KeyCode), args [i + 1]), true);
		Engine.Step (frames);
		if (args.Contains ("--click"))
			Console.WriteLine ("GUI: " + string.Join (" | ", GUI.Controls.Where (c => c.kind != "Button").Select (c => c.kind + " " + (c.value ?? c.label))));
		Console.WriteLine ("ran " + frames + " frames of scene " + scene + "; objects: " + string.Join (", ", GameScenes.Roots ()));
		return 0;
	}
}
