// Battle area: the battle prefabs (stage, critters, UI, results) and the standalone replay scene.
using System;
using System.Linq;
using UnityEngine;
using zalsario;

public static partial class GameScenes
{
	static partial void AddBattle ()
	{
		// the standalone replay: its root "main" (the name LoadMainContextNewCommand keeps) holds StandaloneBattleManager and,
		// disabled until "start simulation", the BattleStandaloneBootstrap
		Engine.AddScene ("battle_standalone", () => {
			var root = new GameObject ("main");
			root.tag = "context";
			var manager = root.AddComponent<StandaloneBattleManager> ();
			manager.standaloneBattleComponent = root.AddComponent<BattleStandaloneBootstrap> ();
			manager.standaloneBattleComponent.enabled = false;
			Wire (manager, 0);
			// the game's settings the battle reads (MainBootstrap.mainBootStrap), on a bootstrap that doesn't start
			var settings = new GameObject ("MainBootstrap");
			settings.transform.SetParent (root.transform, false);
			MainBootstrap.mainBootStrap = settings.AddComponent<MainBootstrap> ();
			MainBootstrap.mainBootStrap.enabled = false;
			Networking.CorporateSettings = MainBootstrap.mainBootStrap.corporateSettings = GameScenes.settings.corporateSettings;
		});
		// the stage the critters stand on: its BattleCritterView (cameras, sound channels) and the critter placeholders
		Prefab ("critter_view_temp", go => {
			var stage = new GameObject ("stage");
			stage.transform.SetParent (go.transform, false);
			// its evade clips go back to idleEvade when played
			stage.AddComponent<AnimatorClips> ().Set ("idleEvade", "leftEvade", 0.5f, null, "idleEvade", "rightEvade", 0.5f, null, "idleEvade");
			Wire (stage.AddComponent<BattleCritterView> (), 0);
			stage.GetComponent<BattleCritterView> ().sfxChannels = new[] { stage.AddComponent<AudioSource> (), stage.AddComponent<AudioSource> () };
			foreach (string side in new[] { "Left", "Right" }) {
				var start = new GameObject (side + "CritterStartPosition");
				start.transform.SetParent (go.transform, false);
				new GameObject (side + "CritterPlaceholder").transform.SetParent (start.transform, false);
				var popups = new GameObject ("PopupEffects");
				popups.transform.SetParent (start.transform, false);
				foreach (string label in new[] { "LabelNormalDamage", "LabelCritDamage", "LabelResist", "LabelMissed" }) {
					var l = new GameObject (label);
					l.transform.SetParent (popups.transform, false);
					l.AddComponent<UILabel> ();
					l.AddComponent<TweenPosition> ();
				}
			}
		});
		// each critter type's prefab: its Animator run by the clip player below, and its CritterGOView
		foreach (var url in CritterLookup.CritterReference ().Values.Select (t => t.urlGameObject).Distinct ().ToList ()) {
			string u = url;
			Prefab (u, go => go.AddComponent<CritterClips> ().Init (CritterLookup.CritterReference ().Values.First (t => t.urlGameObject == u)), typeof(CritterGOView));
		}
		// the "ready… fight" countdown: its intro clip ends in OnFinishPreVs (which shows the tap collider and its hint; a tap
		// on it starts postBattleEffect), which ends in OnFinishTween
		Prefab ("ui_battle_countdown_ngui", go => {
			go.AddComponent<AnimatorClips> ().Set ("preVs", "preVs", 1f, "OnFinishPreVs", null, "postBattleEffect", 1f, "OnFinishTween", null);
			var view = go.GetComponent<BattleUICountdownView> ();
			var tap = FieldOf<UISprite> (view, "spriteCollider").gameObject;
			Button (tap, view.OnClickCollider);
			tap.SetActive (false);
			FieldOf<GameObject> (view, "tapToStart").SetActive (false);
		}, typeof(BattleUICountdownView));
		// "you win / you lose": its clip ends in OnFinishTween; then the rewards window
		Prefab ("ui_battle_victory_ngui", go => go.AddComponent<AnimatorClips> ().Set ("result", "result", 2f, "OnFinishTween", null), typeof(BattleVictoryUIView));
		// the rewards window: two tabs, the experience and loot pages its centering grid holds, the tips a loss shows; its
		// next button (a win's or a loss's way on)
		foreach (string rewards in new[] { "ui_battle_critter_rewards_ngui_latest", "ui_battle_critter_rewards_ngui_telnotix" })
			Prefab (rewards, go => {
				var view = go.GetComponent<QuestBattleRewardsView> ();
				view.goTabs = Enumerable.Range (0, 2).Select (i => {
					var tab = new GameObject ("tab" + i, typeof(UISprite), typeof(BoxCollider));
					tab.transform.SetParent (go.transform, false);
					return tab;
				}).ToArray ();
				view.items = Blanks (view.itemsCenterScript.gameObject, new[] { "Experience", "Loot" });
				var exp = view.critterExperienceGO.AddComponent<CritterExpRewardUI> ();
				Wire (exp, 0);
				Field (exp, "skillAtlas", Blanks (go, "skillAtlas", 2).Select (a => a.AddComponent<UIAtlas> ()).ToArray ());
				foreach (var loot in new[] { view.lootUI.lootRewardsGO, view.lootUITelnotix.lootRewardsTelnotixGO })
					Wire (loot.AddComponent<LootRewardsUI> (), 0);
				view.tipsForNoobs = new[] { "Feed your creature before it gets hungry.", "Train your critter to raise its stats." };
				Button (Blanks (go, "nextBtn", 1) [0], view.OnClickNext);
				view.passGO.SetActive (false); // shown once the loot page is filled (Passed)
			}, typeof(QuestBattleRewardsView));
		// the PvP result: both players' names, ratings and results, the win and failed stamps it shows after a moment (its
		// next enters the PvP lobby, which isn't here)
		Prefab ("ui_pvp_battle_result_ngui", go => {
			var view = go.GetComponent<PVPBattleRewardsView> ();
			foreach (var stamp in new[] { view.leftWin, view.rightWin, view.leftFailed, view.rightFailed })
				stamp.SetActive (false);
		}, typeof(PVPBattleRewardsView));
		// the crit/evade dial: BattleMinigameView clones its dial (a prefab of its own), whose scale-in starts the round;
		// the circle's colour tween (played on a tap, a miss or a fail) ends it
		Prefab ("ui_battle_crit_chance_ngui", go => Field (go.GetComponent<BattleMinigameView> (), "dialGO", Resources.Load<GameObject> ("Battle/BattleDial")), typeof(BattleMinigameView));
		Prefab ("Battle/BattleDial", go => {
			go.AddComponent<TweenScale> ().enabled = false;
			go.AddComponent<TweenRotation> ().enabled = false;
			var circle = Blanks (go, new[] { "circle" }) [0];
			var tint = circle.AddComponent<TweenColor> ();
			tint.enabled = false;
			var view = circle.AddComponent<BattleCircleView> ();
			Field (view, "failTweenColorDial", tint);
			Field (view, "successTweenColorDial", tint);
			Wire (view, 0);
			EventDelegate.Add (go.GetComponent<TweenScale> ().onFinished, view.ReadyStartRound);
			EventDelegate.Add (tint.onFinished, view.TriggerEndOfRound);
			Field (view, "circleSpriteTypes", new[] { new Sprite (), new Sprite () });
			foreach (string areas in new[] { "critAreas", "evadeAreas" })
				Field (view, areas, Blanks (circle, areas, 1).Select (a => {
					var area = a.AddComponent<CircleArea> ();
					area.areaRange = 10;
					area.rotationRange = 36;
					area.goodToPerfectRange = 3;
					area.perfectAreaRange = 4;
					area.score = 100;
					area.perfectScore = 120;
					return a;
				}).ToArray ());
		});
		// the critters' sound effects
		foreach (var sfx in CritterLookup.CritterReference ().Values.SelectMany (t => t.sfx).Distinct ())
			Engine.AddAsset ("SFX/" + sfx, typeof(AudioClip));
		// the battle UI: three skill buttons and a fury counter per side
		Prefab ("ui_battle_ngui", go => {
			var ui = go.GetComponent<BattleUIView> ();
			ui.leftCritterSkills = Skills (go, "left");
			ui.rightCritterSkills = Skills (go, "right");
			new GameObject ("stage").transform.SetParent (ui.bgCamera.transform, false);
			ui.animTexts.AddComponent<Animator> ();
			foreach (var b in new[] { ui.mainButton, ui.skipCollider, ui.fforwardCollider })
				b.AddComponent<BoxCollider> ();
			// the auto button's label reads and shows AUTO ON/OFF; a click toggles it; the skip, speed-up, pause and abort buttons
			Blanks (ui.autoBattleBtn.gameObject, new[] { "Label" }) [0].AddComponent<UILabel> ().text = "AUTO OFF";
			foreach (var b in new[] { ui.autoBattleBtn, ui.endBattleBtn, ui.speedUpBattleBtn, ui.pauseBattleBtn, ui.abortBattleBtn })
				b.gameObject.AddComponent<BoxCollider> ();
			EventDelegate.Add (ui.autoBattleBtn.onClick, ui.ToggleAutoBattle);
			EventDelegate.Add (ui.endBattleBtn.onClick, ui.OnClickEndButton);
			EventDelegate.Add (ui.speedUpBattleBtn.onClick, ui.OnClickSpeedUpButton);
			EventDelegate.Add (ui.pauseBattleBtn.onClick, ui.OnClickPauseButton);
			EventDelegate.Add (ui.abortBattleBtn.onClick, ui.OnClickAbortButton);
		}, typeof(BattleUIView));
	}

	static UISprite[] Skills (GameObject ui, string side)
	{
		return Enumerable.Range (0, 3).Select (i => {
			var b = new GameObject (side + "Skill" + i);
			b.transform.SetParent (ui.transform, false);
			var s = b.AddComponent<UISprite> ();
			Wire (b.AddComponent<BattleSkillControllerView> (), 0);
			return s;
		}).ToArray ();
	}
}

// What a critter's AnimatorController does in the engine: from idle, a skill trigger plays that skill's clip, which
// returns to idle at its end (raising the clip's events on the way); a hit plays the hit clip; is_slumping holds slump.
public class CritterClips : MonoBehaviour
{
	public const float ClipLength = 0.5f;
	public string[] triggers, others, states;
	Animator anim;
	string playing;
	float end;

	public void Init (ICritterTypeLookup type)
	{
		triggers = type.skillTriggers;
		others = type.otherAnimTriggers;
		states = type.animStates;
		gameObject.AddComponent<Animator> ().runtimeAnimatorController = new RuntimeAnimatorController {
			animationClips = states.Select (s => new AnimationClip { name = s, length = ClipLength }).ToArray ()
		};
	}

	void Start ()
	{
		anim = GetComponent<Animator> ();
		Enter (states [0], 0);
	}

	void Enter (string state, float length)
	{
		anim.Play (state);
		playing = state;
		end = Time.time + length;
	}

	void Update ()
	{
		if (playing != states [0] && playing != states [2]) {
			if (Time.time < end)
				return;
			if (Array.IndexOf (states, playing) >= states.Length - 3) {
				SendMessage ("OnApplyDamage", SendMessageOptions.DontRequireReceiver);
				SendMessage ("OnApplySkillEffect", SendMessageOptions.DontRequireReceiver);
				SendMessage ("OnFinishedSkillAnimation", SendMessageOptions.DontRequireReceiver);
			}
			Enter (states [0], 0);
		}
		bool slump = anim.GetBool (others [2]);
		for (int i = 0; i < triggers.Length; i++)
			if (anim.GetBool (triggers [i]) && !slump) {
				anim.ResetTrigger (triggers [i]);
				anim.ResetTrigger (others [0]);
				Enter (states [states.Length - 3 + i], ClipLength);
				return;
			}
		if (anim.GetBool (others [1])) {
			anim.ResetTrigger (others [1]);
			Enter (states [1], ClipLength / 2);
			return;
		}
		anim.ResetTrigger (others [0]);
		if ((playing == states [2]) != slump)
			Enter (states [slump ? 2 : 0], 0);
	}
}

// What an AnimatorController with clip events does in the engine: starts in its first state; a state's clip raises its
// event on the object's scripts when it has played its length, then goes on to its next state if it has one.
public class AnimatorClips : MonoBehaviour
{
	public string start;
	public string[] states, events, next;
	public float[] lengths;
	Animator anim;
	int last;
	float lastTime;

	public AnimatorClips Set (string start, params object[] table)
	{
		this.start = start;
		var rows = Enumerable.Range (0, table.Length / 4).Select (i => 4 * i).ToArray ();
		states = rows.Select (i => (string)table [i]).ToArray ();
		lengths = rows.Select (i => (float)table [i + 1]).ToArray ();
		events = rows.Select (i => (string)table [i + 2]).ToArray ();
		next = rows.Select (i => (string)table [i + 3]).ToArray ();
		if (GetComponent<Animator> () == null)
			gameObject.AddComponent<Animator> ();
		return this;
	}

	void Start ()
	{
		anim = GetComponent<Animator> ();
		anim.Play (start);
	}

	void Update ()
	{
		if (anim == null)
			return;
		var info = anim.GetCurrentAnimatorStateInfo (0);
		int i = Array.FindIndex (states, s => Animator.StringToHash ("Base Layer." + s) == info.nameHash);
		bool fresh = info.nameHash != last || info.normalizedTime < lastTime;
		if (i >= 0 && info.normalizedTime >= lengths [i] && (fresh || lastTime < lengths [i])) {
			if (events [i] != null)
				SendMessage (events [i], SendMessageOptions.DontRequireReceiver);
			if (next [i] != null)
				anim.Play (next [i]);
		}
		last = info.nameHash;
		lastTime = info.normalizedTime;
	}
}
