// Stand-in for the iTween tweening library (the asset isn't here): ValueTo/AudioTo tweens run as components that advance each frame
// by Time.deltaTime with iTween's default easeOutExpo, and send their onupdate/oncomplete messages as iTween does.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	AudioSource audioSource;
	object from, to;
	float time, elapsed;
	string tweenName;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, null, args["from"], args["to"]); }

	public static void AudioTo(GameObject target, Hashtable args)
	{
		AudioSource source = (args["audiosource"] as AudioSource) ?? target.GetComponent<AudioSource>();
		Launch(target, args, source, source.volume, args.ContainsKey("volume") ? args["volume"] : source.volume);
	}

	static void Launch(GameObject target, Hashtable args, AudioSource source, object from, object to)
	{
		iTween t = target.AddComponent<iTween>();
		t.args = args; t.audioSource = source; t.from = from; t.to = to;
		t.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		t.tweenName = args["name"] as string;
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) t.Dispose();
	}

	public static void StopByName(GameObject target, string name)
	{
		foreach (iTween t in target.GetComponents<iTween>()) if (t.tweenName == name) t.Dispose();
	}

	void Dispose() { enabled = false; Destroy(this); }

	void Update()
	{
		elapsed += Time.deltaTime;
		bool done = time <= 0f || elapsed >= time;
		float p = done ? 1f : 1f - Mathf.Pow(2f, -10f * elapsed / time);
		object value = to is Color ? (object)Color.Lerp((Color)from, (Color)to, p) : Mathf.Lerp(Convert.ToSingle(from), Convert.ToSingle(to), p);
		if (audioSource != null) audioSource.volume = (float)value;
		else CallBack("onupdate", value);
		if (done)
		{
			Dispose();
			CallBack("oncomplete", args["oncompleteparams"]);
		}
	}

	void CallBack(string kind, object param)
	{
		string method = args[kind] as string;
		if (method == null) return;
		GameObject target = (args[kind + "target"] as GameObject) ?? gameObject;
		if (param != null) target.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
		else target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}
}
