/*
 * Makes a button play a press animation before its click handlers run. Initialization adds an
 * AnimatedColor, an Animator and a UIPlayAnimation where they are missing. Refresh then moves the
 * handlers registered on UIEventTrigger and UIButton into onClickDelegates and clears them on
 * those components. When the animation finishes, OnFinishedAnimation plays the button sound and
 * runs those handlers. Disabling destroys the added animation components.
 */
using zalsario;
using UnityEngine;
using System.Collections.Generic;

public class CCButtonBehavior : MonoBehaviour {

	[SerializeField] protected BEHAVIOR_TYPE behaviorType = BEHAVIOR_TYPE.DEFAULT;

	protected UIPlayAnimation animationPlayer;
	protected AnimatedColor colorAnimator;
	protected Animator animator;
	protected UIEventTrigger eventTrigger;
	protected UIButton uiButton;

	protected List<EventDelegate> onClickDelegates = new List<EventDelegate>();

	/// <summary>
	/// Starts the behavior.
	/// </summary>
	protected void Start () {
		InitializeBehavior();

	}

	protected void OnEnable(){
		// On the first enable this runs before Start, so initialization happens twice. The second
		// Refresh adds no duplicates because the first has already nulled the source lists.
		InitializeBehavior();
	}

	protected void OnDisable(){
		DisableBehavior();
	}

	public void InitializeBehavior(){
		if (behaviorType == BEHAVIOR_TYPE.DEFAULT) {
			InitializeBehaviorDefault ();
		} else if (behaviorType == BEHAVIOR_TYPE.SCROLL_BUTTON) {
			InitializeBehaviorScrollButton ();
		}
	}

	protected void DisableBehavior(){
		if (colorAnimator != null) {
			Destroy (colorAnimator);	
		}
		if (animator != null) {
			Destroy (animator);
		}
		if (animationPlayer != null) {
			Destroy (animationPlayer);
		}
	}

	protected void InitializeBehaviorDefault(){
		if (colorAnimator == null) {
			colorAnimator = gameObject.AddComponent<AnimatedColor>();
		} 

		// An Animator already on the object is only disabled. When there is none, one is added,
		// given a controller from Resources and left disabled, and it is then handed to the
		// animation player.
		Animator optionAnimator = gameObject.GetComponent<Animator> ();
		if (optionAnimator == null) { 
			if (animator == null) {
				animator = gameObject.AddComponent<Animator> ();
				animator.runtimeAnimatorController = Resources.Load<UnityEngine.RuntimeAnimatorController>("Juice/misc-button/misc-button 1");
				animator.enabled = false;
			}
		} else {
			optionAnimator.enabled = false;
		}


		if (animationPlayer == null) {
			animationPlayer = gameObject.AddComponent<UIPlayAnimation>();
		}
		
		animationPlayer.trigger = AnimationOrTween.Trigger.OnPressTrue;
		animationPlayer.resetOnPlay = true;
		animationPlayer.animator = animator;

		Refresh ();
	}

	protected void InitializeBehaviorScrollButton(){
		
		if (colorAnimator == null) {
			colorAnimator = gameObject.AddComponent<AnimatedColor>();
		} 
		
		Animator optionAnimator = gameObject.GetComponent<Animator> ();

		// Unlike the default path, this adds an Animator whenever the field is empty, even if the
		// object already has one.
		if (animator == null) {
			animator = gameObject.AddComponent<Animator> ();
			animator.runtimeAnimatorController = Resources.Load<UnityEngine.RuntimeAnimatorController>("Juice/misc-button/misc-button 1");
			animator.enabled = false;
		} else {
			optionAnimator.enabled = false;
		}
		
		
		if (animationPlayer == null) {
			animationPlayer = gameObject.AddComponent<UIPlayAnimation>();
		}
		
		// This variant plays on click, while the default variant plays on press-down.
		animationPlayer.trigger = AnimationOrTween.Trigger.OnClick;
		animationPlayer.resetOnPlay = true;
		animationPlayer.animator = animator;
		
		Refresh ();
	}

	public virtual void OnFinishedAnimation(){
		SoundMediator.soundEffectSingleton.Dispatch (SOUND_TYPES.BUTTON);

		EventDelegate.Execute(onClickDelegates);
	}

	public virtual void Refresh(){
		eventTrigger = GetComponent<UIEventTrigger> ();
		if (eventTrigger != null) {
			// Each source list is appended only if it is non-empty and is then set to null, so
			// NGUI no longer calls those handlers directly. animationPlayer must already exist
			// before Refresh runs.
			if (eventTrigger.onPress != null && eventTrigger.onPress.Count > 0) {
				onClickDelegates.AddRange (eventTrigger.onPress);
			}
			eventTrigger.onPress = null;
			
			if (eventTrigger.onClick != null && eventTrigger.onClick.Count > 0) {
				onClickDelegates.AddRange (eventTrigger.onClick);
			}
			
			eventTrigger.onClick = null;
		} 
		
		uiButton = GetComponent<UIButton> ();
		if (uiButton != null) {
			if (uiButton.onClick != null && uiButton.onClick.Count > 0) {
				onClickDelegates.AddRange (uiButton.onClick);
			}
			
			uiButton.onClick = null;
		}

		// Always do this to reset the listeners
		animationPlayer.onFinished = new List<EventDelegate> ();
		animationPlayer.onFinished.Add (new EventDelegate (OnFinishedAnimation));
	}

	public virtual void DoCustomAnimationEvent(){
	}
}
