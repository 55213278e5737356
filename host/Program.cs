// The start: Unity's part. Fills the scene and prefab tables, opens a scene and runs frames, printing the log.
// usage: dotnet run --project host [-- SCENE [FRAMES] [--online] [--corporate NAME] [--rich] [--events] [--key KEYCODE] [--click NAME]… [--text NAME=VALUE]… [--drag NAME=ONTO]… [--direct]]
// --key presses a key once the scene is open. --click presses an NGUI button (or press area) by its object's name
// (UICamera.Click) or a GUI button by its label; --text fills an NGUI input by its object's name or the GUI text field
// under a label; --drag drags an NGUI object onto another (UICamera.DragAndDrop). Each --click, --text and --drag waits
// for the first frame on which its target is open and active, in the order given.
// A SCENE other than main is entered as the player does (title touch → hub → scene); --direct opens it alone.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using zalsario;

public static class Program
{
	static readonly string[] valued = { "--click", "--text", "--drag", "--key", "--corporate" };

	public static int Main (string[] args)
	{
		string[] plain = args.Where ((a, i) => !a.StartsWith ("--") && (i == 0 || !valued.Contains (args [i - 1]))).ToArray ();
		string scene = plain.Length > 0 ? plain [0] : "main";
		int frames = plain.Length > 1 ? int.Parse (plain [1]) : 300;
		int corporate = Array.IndexOf (args, "--corporate");
		GameScenes.settings.useNetworking = args.Contains ("--online");
		GameScenes.settings.RichMode = args.Contains ("--rich");
		GameScenes.settings.enableGameEvents = args.Contains ("--events");
		if (corporate >= 0)
			GameScenes.settings.corporateSettings = (CORPORATE_SETTINGS)Enum.Parse (typeof(CORPORATE_SETTINGS), args [corporate + 1]);
		GameScenes.Register ();
		bool alone = scene == "main" || args.Contains ("--direct");
		if (alone)
			GameScenes.Open (scene);
		else
			GameScenes.Enter (scene);
		// the pointer rests mid-screen, where --key Mouse0 taps
		Input.mousePosition = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
		var queued = new Queue<(string flag, string name)> ();
		var keys = new List<string> ();
		for (int i = 0; i < args.Length - 1; i++)
			if (args [i] == "--click" || args [i] == "--text" || args [i] == "--drag")
				queued.Enqueue ((args [i], args [i + 1]));
			else if (args [i] == "--key")
				keys.Add (args [i + 1]);
		// one queued action a frame at most, so a GUI click queued now is taken by this frame's OnGUI before the next
		for (int f = 0; f < frames; f++) {
			// the keys, once the scene is open: at once where it opened alone, else once it is shown (loaded, nothing over it)
			if (keys.Count > 0 && (alone || GameObject.Find (scene) is GameObject root && !Covered (root))) {
				foreach (string key in keys)
					Input.SetKey ((KeyCode)Enum.Parse (typeof(KeyCode), key), true);
				Console.WriteLine ("frame " + Time.frameCount + ": --key " + string.Join (" --key ", keys));
				keys.Clear ();
			}
			// what the assistant shows, as the player reads it before the touch
			GameObject said = queued.Count > 0 && GameObject.Find ("assistantGO") != null ? GameObject.Find ("assistantText") : null;
			if (queued.Count > 0 && Act (queued.Peek ().flag, queued.Peek ().name)) {
				var done = queued.Dequeue ();
				Console.WriteLine ("frame " + Time.frameCount + ": " + done.flag + " " + done.name + (said != null ? " (the assistant said: " + said.GetComponent<UILabel> ().text + ")" : ""));
			}
			Engine.Step ();
		}
		if (Engine.HasQuit)
			Console.WriteLine ("the game quit (Application.Quit)");
		foreach (var left in queued)
			Console.WriteLine ("not done (its target never opened): " + left.flag + " " + left.name);
		foreach (string key in keys)
			Console.WriteLine ("not done (the scene never opened): --key " + key);
		if (args.Contains ("--click") || args.Contains ("--text") || args.Contains ("--drag"))
			Console.WriteLine ("GUI: " + string.Join (" | ", GUI.Controls.Where (c => c.kind != "Button").Select (c => c.kind + " " + (c.value ?? c.label))));
		Console.WriteLine ("ran " + frames + " frames of scene " + scene + "; objects: " + string.Join (", ", GameScenes.Roots ()));
		return 0;
	}

	// the target an Act found open on the frame before
	static GameObject found;

	// does a --click, --text or --drag once its target is open and active: an NGUI object of that name (a button or a
	// press area, an input, an object dragged onto another open one),
	// else a GUI control the latest frame drew (a button with that label, a text field under that label). An object is
	// taken a frame after it is found open, once its scripts have started, as a player's touch comes in a frame's Update,
	// and not while something drawn over it takes the touch (Covered).
	static bool Act (string flag, string target)
	{
		string name = flag != "--click" ? target.Substring (0, target.IndexOf ('=')) : target;
		string text = flag != "--click" ? target.Substring (target.IndexOf ('=') + 1) : null;
		GameObject go = GameObject.Find (name);
		if (go != null && Covered (go))
			go = null;
		bool button = flag == "--click" && go != null && (go.GetComponent<UIButton> () != null && go.GetComponent<UIButton> ().isEnabled || go.GetComponent<UIEventTrigger> () != null);
		bool input = flag == "--text" && go != null && go.GetComponent<UIInput> () != null;
		GameObject onto = flag == "--drag" && go != null ? GameObject.Find (text) : null;
		if ((button || input || onto != null) && found != go) {
			found = go;
			return false;
		}
		if (button)
			UICamera.Click (go);
		else if (input)
			go.GetComponent<UIInput> ().value = text;
		else if (onto != null)
			UICamera.DragAndDrop (go, Vector2.zero, onto);
		else if (flag == "--click" && GUI.Controls.Any (c => c.kind == "Button" && c.label == name && c.enabled))
			GUI.QueueClick (name);
		else if (flag == "--text" && GUI.Controls.Any (c => (c.kind == "TextField" || c.kind == "TextArea") && c.label == name && c.enabled))
			GUI.QueueText (name, text);
		else
			return false;
		return true;
	}

	// what NGUI's touch finds first over go: the scene transition's fade while it is shown (not faded out), and its
	// preloader for what lies under the preloader's panel (the login and the message box are drawn over it)
	public static bool Covered (GameObject go)
	{
		GameObject fade = GameObject.Find ("SceneTransition/tweenObj");
		GameObject preloader = GameObject.Find ("SceneTransition/preloader");
		return fade != null && fade.GetComponent<TweenAlpha> ().value > 0f || preloader != null && Depth (go) <= Depth (preloader);
	}

	// the depth of the panel go is drawn in
	static int Depth (GameObject go)
	{
		UIPanel panel = go.GetComponentInParent<UIPanel> ();
		return panel != null ? panel.depth : 0;
	}
}
