// Stand-in for NGUI's interactive controls (NGUI isn't here): buttons, event triggers, input, progress bars and small effects, driven by the messages UICamera sends.
using System.Collections.Generic;
using UnityEngine;
using AnimationOrTween;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }
	public State state { get; set; }
	public void SetState(State s, bool instant) { state = s; }
	protected void OnPress(bool pressed) { if (state != State.Disabled) state = pressed ? State.Pressed : State.Normal; }
}

public class UIButton : UIButtonColor
{
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	public bool isEnabled
	{
		get { Collider c = GetComponent<Collider>(); return enabled && (c == null || c.enabled); }
		set
		{
			Collider c = GetComponent<Collider>();
			if (c != null) c.enabled = value; else enabled = value;
			SetState(value ? State.Normal : State.Disabled, true);
		}
	}

	protected void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); } finally { current = null; }
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public static UIEventTrigger current;
	public List<EventDelegate> onClick = new List<EventDelegate>(), onPress = new List<EventDelegate>(), onRelease = new List<EventDelegate>();

	void Run(List<EventDelegate> list)
	{
		if (current != null || !enabled) return;
		current = this;
		try { EventDelegate.Execute(list); } finally { current = null; }
	}
	protected void OnClick() { Run(onClick); }
	protected void OnPress(bool pressed) { Run(pressed ? onPress : onRelease); }
}

public class UIInput : MonoBehaviour
{
	public static UIInput current;
	public UILabel label;
	public string defaultText = "";
	public bool isSelected;
	public List<EventDelegate> onSubmit = new List<EventDelegate>(), onChange = new List<EventDelegate>();
	string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			value = value ?? "";
			if (value == mValue) return;
			mValue = value;
			if (label != null) label.text = value.Length > 0 ? value : defaultText;
			Run(onChange);
		}
	}
	public void Submit() { Run(onSubmit); }
	void Run(List<EventDelegate> list) { UIInput prev = current; current = this; try { EventDelegate.Execute(list); } finally { current = prev; } }
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;
	public UIWidget foregroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			ForceUpdate();
			UIProgressBar prev = current; current = this;
			try { EventDelegate.Execute(onChange); } finally { current = prev; }
		}
	}
	public void ForceUpdate() { UIBasicSprite s = foregroundWidget as UIBasicSprite; if (s != null) s.fillAmount = mValue; }
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider { }

public class AnimatedColor : MonoBehaviour
{
	public Color color = Color.white;
	protected void Update() { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = color; }
}

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	string mFull, mShown;
	float mChars;

	protected void Update()
	{
		UILabel label = GetComponent<UILabel>();
		if (label == null) return;
		if (label.text != mShown) { mFull = label.text ?? ""; mChars = 0f; }
		if (mShown == mFull) return;
		mChars = Mathf.Min(mChars + charsPerSecond * Time.deltaTime, mFull.Length);
		label.text = mShown = mFull.Substring(0, (int)mChars);
	}
}

public class UIPlayAnimation : MonoBehaviour
{
	public Trigger trigger = Trigger.OnClick;
	public bool resetOnPlay;
	public Animator animator;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	bool mPlaying;

	public void Play(bool forward) { if (animator != null) animator.enabled = true; mPlaying = true; }
	protected void OnClick() { if (enabled && trigger == Trigger.OnClick) Play(true); }
	protected void OnPress(bool pressed)
	{
		if (enabled && (trigger == Trigger.OnPress || trigger == (pressed ? Trigger.OnPressTrue : Trigger.OnPressFalse))) Play(pressed || trigger != Trigger.OnPress);
	}
	protected void Update()
	{
		if (!mPlaying) return;
		mPlaying = false;
		EventDelegate.Execute(onFinished);
	}
}

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup;
	public bool includeChildren;
	public Trigger trigger = Trigger.OnClick;

	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
		foreach (UITweener tw in tweens) if (tw.tweenGroup == tweenGroup) tw.Play(forward);
	}
	protected void OnClick() { if (enabled && trigger == Trigger.OnClick) Play(true); }
}
