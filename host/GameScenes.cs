// Unity's part of the game's data: what each scene and prefab holds. The engine's scene and prefab files didn't
// come with the scripts, so each scene is a root object named after it, tagged "context", carrying its
// bootstrap(s) and the sub-scenes it loads; a prefab is a blank placeholder carrying the scripts the code looks
// up on it, its inspector references filled with blank children, as Unity would deserialize them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using zalsario;

public static partial class GameScenes
{
	// MainBootstrap's inspector settings
	public class Settings
	{
		public bool useNetworking;
		public bool RichMode;
		public CORPORATE_SETTINGS corporateSettings;
		public bool enableGameEvents;
	}

	public static Settings settings = new Settings ();

	// scene → bootstrap types and the sub-scenes its ContextsToLoad lists
	static readonly (string scene, Type[] bootstraps, string[] subScenes)[] scenes = {
		("main", new[] { typeof(MainBootstrap), typeof(PlayerPrefsDelete) }, null),
		("ui_hub", new[] { typeof(UIBootstrap) }, new[] { "hub_server" }),
		("hub_server", new[] { typeof(HubServerBootstrap) }, null),
		("quest", new[] { typeof(QuestBootstrap) }, new[] { "quest_server", "quest_ui" }),
		("quest_server", new[] { typeof(QuestServerBootstrap) }, null),
		("quest_ui", new[] { typeof(QuestUIBootstrap) }, null),
		("battle", new[] { typeof(BattleBootstrap) }, new[] { "battle_ui", "battle_critter", "battle_server", "battle_effects", "battle_skill_handler" }),
		("battle_ui", new[] { typeof(BattleUIBootstrap) }, null),
		("battle_critter", new[] { typeof(BattleCritterBootstrap) }, null),
		("battle_server", new[] { typeof(BattleServerBootstrap) }, null),
		("battle_effects", new[] { typeof(BattleEffectsBootstrap) }, null),
		("battle_skill_handler", new[] { typeof(BattleSkillHandlerBootstrap) }, null),
		("shop", new[] { typeof(ShopBootstrap) }, new[] { "shop_ui" }),
		("shop_ui", new[] { typeof(ShopUIBootstrap) }, null),
		("shrine", new[] { typeof(ShrineBootstrap) }, new[] { "shrine_server", "shrine_ui" }),
		("shrine_server", new[] { typeof(ShrineServerBootstrap) }, null),
		("shrine_ui", new[] { typeof(ShrineUIBootstrap) }, null),
		("stable", new[] { typeof(StableBootstrap) }, new[] { "stable_ui" }),
		("stable_ui", new[] { typeof(StableUIBootstrap) }, null),
		("bestiary", new[] { typeof(BestiaryBootstrap) }, new[] { "bestiary_ui" }),
		("bestiary_ui", new[] { typeof(BestiaryUIBootstrap) }, null),
		("camp", new[] { typeof(CampBootstrap) }, null),
		("feed", new[] { typeof(CampBootstrap) }, null),
		("training", new[] { typeof(MinigameBootstrap) }, null),
		("jogging", new[] { typeof(MinigameJogBootstrap) }, null),
		("dodging", new[] { typeof(DodgeBootstrap) }, null),
		("lifting", new[] { typeof(StrengthMinigameRoot) }, null),
		("reading", new[] { typeof(GameBootstrap) }, null),
		("camp_minigame", new[] { typeof(CampMinigameBootstrap) }, null),
		("arrow", new Type[0], null),
		("assetbundle", new[] { typeof(AssetBundleBootstrap) }, null),
		("rewardpage", new[] { typeof(RewardPageBootStrap) }, null),
	};

	// what each area's scenes and prefabs hold beyond the scene roots above (one file each under host/Scenes)
	static partial void AddHub ();
	static partial void AddNetworking ();
	static partial void AddShell ();
	static partial void AddQuest ();
	static partial void AddBattle ();
	static partial void AddItems ();
	static partial void AddMinigames ();

	static readonly Dictionary<string, List<(string name, bool active, Type[] scripts, Action<GameObject> more)>> sceneChildren = new Dictionary<string, List<(string, bool, Type[], Action<GameObject>)>> ();

	public static void Register ()
	{
		sceneChildren.Clear ();
		prefabs.Clear ();
		foreach (var s in scenes) {
			var scene = s;
			Engine.AddScene (scene.scene, () => Build (scene.scene, scene.bootstraps, scene.subScenes));
		}
		// the title: a touch anywhere, or on its "touch to start" label (shown once the title takes touches), goes on
		Prefab ("ui_game_sceen_ngui", go => {
			var view = go.GetComponent<GameScreenView> ();
			EventDelegate.Add (go.AddComponent<UIButton> ().onClick, view.OnTouchScreen);
			Button (FieldOf<GameObject> (view, "touchLbl"), view.OnTouchScreen);
		}, typeof(GameScreenView));
		SceneChild ("main", "SceneTransition", true, go => {
			TweenAlpha fade = go.transform.Find ("tweenObj").GetComponent<TweenAlpha> ();
			fade.enabled = false;
			fade.value = 0f; // clear until a transition fades it in
			go.AddComponent<UIPanel> ().depth = 10; // over the scenes, under the login and the message box
			EventDelegate.Add (fade.onFinished, go.GetComponent<SceneTransitionView> ().OnFinishedTween);
			typeof(SceneTransitionView).GetField ("logInTips", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (go.GetComponent<SceneTransitionView> (), new[] { "Feed your creature before it gets hungry." });
		}, typeof(SceneTransitionView));
		AddHub ();
		AddNetworking ();
		AddShell ();
		AddQuest ();
		AddBattle ();
		AddItems ();
		AddMinigames ();
	}

	// a prefab at a Resources path carries these scripts, their inspector references filled
	public static void Prefab (string path, params Type[] scripts)
	{
		Prefab (path, null, scripts);
	}

	// (a prefab registered again, as two areas' code look up different parts of it, holds both)
	public static void Prefab (string path, Action<GameObject> more, params Type[] scripts)
	{
		Action<GameObject> fill = go => {
			foreach (Type script in scripts)
				Wire (go.AddComponent (script), 0);
			if (more != null)
				more (go);
		};
		if (prefabs.TryGetValue (path, out Action<GameObject> before))
			fill = (Action<GameObject>)Delegate.Combine (before, fill);
		prefabs [path] = fill;
		Engine.AddPrefab (path, fill);
	}

	static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>> ();

	// a scene holds, under its root, a child carrying these scripts
	public static void SceneChild (string scene, string name, bool active, params Type[] scripts)
	{
		SceneChild (scene, name, active, null, scripts);
	}

	public static void SceneChild (string scene, string name, bool active, Action<GameObject> more, params Type[] scripts)
	{
		if (!sceneChildren.ContainsKey (scene))
			sceneChildren [scene] = new List<(string, bool, Type[], Action<GameObject>)> ();
		sceneChildren [scene].Add ((name, active, scripts, more));
	}

	public static void Open (string scene)
	{
		Application.LoadLevel (scene);
		Engine.Step ();
	}

	// the open objects, as "root/child/…" paths
	public static IEnumerable<string> Roots ()
	{
		return UnityEngine.Object.FindObjectsOfType<GameObject> ().Where (g => g.transform.parent == null).Select (g => g.name + Children (g.transform));
	}

	static string Children (Transform t)
	{
		var names = t.Cast<Transform> ().Where (c => c.gameObject.activeSelf && c.GetComponents<MonoBehaviour> ().Length > 0).Select (c => c.name + Children (c)).ToArray ();
		return names.Length == 0 ? "" : " [" + string.Join (", ", names) + "]";
	}

	static void Build (string name, Type[] bootstraps, string[] subScenes)
	{
		GameObject root = new GameObject (name);
		root.tag = "context";
		if (subScenes != null)
			root.AddComponent<ContextsToLoad> ().contextsToLoad = subScenes;
		foreach (Type bootstrap in bootstraps) {
			Component c = root.AddComponent (bootstrap);
			if (c is MainBootstrap main) {
				main.useNetworking = settings.useNetworking;
				main.RichMode = settings.RichMode;
				main.corporateSettings = settings.corporateSettings;
				main.enableGameEvents = settings.enableGameEvents;
				main.useAssetBundles = false;
				main.skipAssetBundleChecking = true;
				main.showPlayerPrefs = false;
				main.netInfoUpdateTimeIntervalSecs = NetworkingOnlineTicker.CHECK_NET_PLAYER_ONLINE_INTERVAL_SEC;
				main.gameUpdateTimeIntervalSecs = NetworkingOnlineTicker.UPDATE_GAME_DATA_ONLINE_INTERVAL_SEC;
				main.inactivityTimeLimitSecs = NetworkingOnlineTicker.USER_INACTIVITY_KICKOUT_TIME_SEC;
			}
			Wire (c, 0);
		}
		if (sceneChildren.ContainsKey (name))
			foreach (var child in sceneChildren [name]) {
				GameObject go = new GameObject (child.name);
				go.transform.SetParent (root.transform, false);
				go.SetActive (child.active);
				foreach (Type script in child.scripts)
					Wire (go.AddComponent (script), 0);
				child.more?.Invoke (go);
			}
	}

	// fills a script's empty inspector references with blank children carrying what they reference
	public static void Wire (Component script, int depth)
	{
		if (depth > 2 || script == null)
			return;
		for (Type t = script.GetType (); t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
			foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (!(f.IsPublic || f.IsDefined (typeof(SerializeField))) || f.IsDefined (typeof(NonSerializedAttribute)) || f.GetValue (script) != null)
					continue;
				Type ft = f.FieldType;
				if (ft.IsArray && typeof(UnityEngine.Object).IsAssignableFrom (ft.GetElementType ()))
					f.SetValue (script, Array.CreateInstance (ft.GetElementType (), 0));
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition () == typeof(List<>) && typeof(UnityEngine.Object).IsAssignableFrom (ft.GetGenericArguments () [0]))
					f.SetValue (script, Activator.CreateInstance (ft));
				else if (ft == typeof(GameObject))
					f.SetValue (script, Child (script, f.Name));
				else if (ft == typeof(Transform))
					f.SetValue (script, Child (script, f.Name).transform);
				else if (typeof(Component).IsAssignableFrom (ft) && !ft.IsAbstract) {
					Component c = Child (script, f.Name).AddComponent (ft);
					f.SetValue (script, c);
					if (ft.Namespace == "zalsario")
						Wire (c, depth + 1);
				} else if (typeof(UnityEngine.Object).IsAssignableFrom (ft) && !ft.IsAbstract && ft.GetConstructor (Type.EmptyTypes) != null)
					f.SetValue (script, Activator.CreateInstance (ft));
			}
		}
	}

	static GameObject Child (Component script, string name)
	{
		return Blanks (script.gameObject, new[] { name }) [0];
	}

	// blank children under go, named name (one) or name0, name1, … (more)
	public static GameObject[] Blanks (GameObject go, string name, int count)
	{
		return Blanks (go, Enumerable.Range (0, count).Select (i => count == 1 ? name : name + i));
	}

	public static GameObject[] Blanks (GameObject go, IEnumerable<string> names)
	{
		return names.Select (n => {
			GameObject child = new GameObject (n);
			child.transform.SetParent (go.transform, false);
			return child;
		}).ToArray ();
	}

	// an inspector field of a script, serialized private ones included
	public static T FieldOf<T> (object o, string name)
	{
		return (T)o.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue (o);
	}

	public static void Field<T> (object o, string name, T value)
	{
		o.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue (o, value);
	}
}
