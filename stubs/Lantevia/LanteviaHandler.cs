// Stand-in for the Lantevia carrier plug-in (no carrier server here): a small in-memory carrier that sends verification codes,
// verifies them, reports subscriptions and draws mystery box prizes, answering each request on the next frame through a WWW that LanteviaPluginView.ResponseHandler reads.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using zalsario;

public class LanteviaParams
{
	public string transType, mobileNumber, deviceIdentifier, resend, code;
}

public static class StartUp
{
	public static void StaticStart() { GC.KeepAlive(LanteviaHandler.Instance); }
}

public class LanteviaHandler : MonoBehaviour
{
	static LanteviaHandler instance;
	public static LanteviaHandler Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("LanteviaHandler");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<LanteviaHandler>();
			}
			return instance;
		}
	}

	// The codes the carrier has texted, by mobile number (what the player would read on the phone).
	public readonly Dictionary<string, string> sentCodes = new Dictionary<string, string>();
	readonly HashSet<string> verified = new HashSet<string>();
	readonly Dictionary<string, string> subscriptions = new Dictionary<string, string>();
	readonly System.Random random = new System.Random();
	string nextDraw;

	// For tests only: the carrier's subscription status for a number ("0","1","4" subscribed, "2" not, "3" insufficient load).
	public void TestSetSubscriptionStatus(string mobileNumber, string status) { subscriptions[mobileNumber] = status; }
	// For tests only: the carrier's next mystery box draw ("L10" a load prize, "2" none).
	public void TestFixNextDraw(string prize) { nextDraw = prize; }

	public void SendDataToLanteviaServer(LanteviaParams p)
	{
		StartCoroutine(Reply(Answer(p), null));
	}

	public void GetServerTime()
	{
		StartCoroutine(Reply(string.Empty, new Dictionary<string, string> { { "DATE", DateTime.UtcNow.ToString("R") } }));
	}

	string Answer(LanteviaParams p)
	{
		string number = p.mobileNumber ?? string.Empty;
		bool validNumber = System.Text.RegularExpressions.Regex.IsMatch(number, @"^\+?[0-9]{7,15}$");
		switch (p.transType)
		{
			case "4":
				if (!validNumber) return "Error: Invalid mobile number";
				if (p.resend != "1" || !sentCodes.ContainsKey(number)) sentCodes[number] = random.Next(100000, 1000000).ToString();
				return "Success";
			case "6":
				if (!sentCodes.ContainsKey(number)) return "Error: Invalid mobile number";
				if (sentCodes[number] != p.code) return "Error: Invalid code";
				verified.Add(number);
				return "Success";
			case "3":
				if (!verified.Contains(number)) return "Error: Invalid mobile number";
				string status;
				return subscriptions.TryGetValue(number, out status) ? status : "2";
			case "1":
				if (!verified.Contains(number)) return "Error: Invalid mobile number";
				// one draw in ten wins a load prize
				string draw = nextDraw ?? (random.Next(10) == 0 ? "L10" : "2");
				nextDraw = null;
				return draw;
		}
		return "Error: Invalid transaction";
	}

	IEnumerator Reply(string text, Dictionary<string, string> headers)
	{
		yield return null;
		// WWW fetches only file URLs here: the answer is served from a temporary file, and the headers are added to what it read.
		string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lantevia-" + Guid.NewGuid().ToString("N") + ".txt");
		System.IO.File.WriteAllText(path, text);
		WWW response = new WWW(new Uri(path).AbsoluteUri);
		System.IO.File.Delete(path);
		if (headers != null) foreach (KeyValuePair<string, string> h in headers) response.responseHeaders[h.Key] = h.Value;
		if (LanteviaPluginView.Instance != null) LanteviaPluginView.Instance.ResponseHandler(response);
	}
}
