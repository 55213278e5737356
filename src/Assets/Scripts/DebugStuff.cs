/*
 * Captures every Unity log message into one capped text buffer and shows it on screen. OnEnable
 * hooks HandleLog into Unity's log callback, and OnDisable unhooks it. HandleLog appends each
 * message and its stack trace to debLog. On every GUI pass, OnGUI draws a small draggable toggle
 * window and, while showDebugLogs is set, a near full-screen window that renders debLog inside a
 * scroll view.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp.storage;

public class DebugLogger : Singleton<DebugLogger>
{
	private string output = string.Empty;
	private	string stack = string.Empty;
	
	private string debLog = string.Empty;
	
	public Rect windowRect;
	public Rect windowRectLogs;
	
	private Vector2 debugLogScrollPos = Vector2.zero;
	private bool showDebugLogs = true;
	/// <summary>
	/// Two distinct ids let Unity track the toggle window and the log window separately.
	/// </summary>
	private int windowId = 1234567;
	private int windowIdLogs = 7654321;
	
	public Rect buttonRect = new Rect(2f, 20f, 93f, 43f);
	
	public int maxChars = 10000;
	
	void OnEnable ()
	{
		Application.RegisterLogCallback(new Application.LogCallback(HandleLog));
	}
	
	void OnDisable ()
	{
		Application.RegisterLogCallback(null);
	}
	void HandleLog(string logString, string stackTrace, LogType type)
	{
		output = logString;
		stack = stackTrace;
		debLog += ("\noutput: " + output + "\nstack: " + stack);
		
		// Keeps only the newest maxChars characters: with a 10050-character log and maxChars
		// 10000, Substring(50, 10000) drops the oldest 50.
		if(debLog.Length >= maxChars)
		{
			//Remove Surplus
		    debLog = debLog.Substring(debLog.Length - maxChars, maxChars);
		}
	}
	
	void Awake()
	{
		windowRect = new Rect(Screen.width - 100, Screen.height / 2, 97, 65);
		windowRectLogs = new Rect(new Rect(5, 10, Screen.width - 10, Screen.height - 10));
	}

	void OnGUI()
	{
		windowRect = GUI.Window(windowId, windowRect, DrawWindow, "DebugLogger");
		
		if(showDebugLogs == true)
		{
			// Resized on every pass so the log window follows changes in screen size.
			windowRectLogs.width = Screen.width - 10;
			windowRectLogs.height = Screen.height - 10;
			windowRectLogs = GUI.Window(windowIdLogs, windowRectLogs, DrawWindowLogs, "DebugLogger");
		}
	}
	
	private void DrawWindow(int windowID)
	{
		GUI.depth = 0;
		if(GUI.Button(buttonRect, showDebugLogs == true ? "Hide\nlogs" : "Show\nlogs"))
		{
			showDebugLogs = !showDebugLogs;
		}
		
		GUI.DragWindow();
	}
	
	private void DrawWindowLogs(int windowID)
	{
		Rect rect = new Rect(new Rect(5, 20, Screen.width - 20, Screen.height - 40));
		
		GUILayout.BeginArea(rect);
		debugLogScrollPos = GUILayout.BeginScrollView(debugLogScrollPos);
		GUI.skin.box.wordWrap = true;
		GUI.skin.box.alignment = TextAnchor.MiddleLeft;
		GUILayout.Box(debLog);
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		
		GUI.DragWindow();
	}

}
