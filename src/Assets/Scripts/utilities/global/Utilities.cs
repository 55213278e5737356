using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using zalsario;

public static class Utilities
{
	static readonly System.Random rng = new System.Random();
	static readonly string[] profanities = { "fuck", "shit", "bitch", "cunt", "dick", "pussy", "asshole", "bastard", "whore", "slut", "nigger", "fag" };
	static readonly string[] hiddenAchievements = { "Yuppie", "Is There A Problem? " };

	// offline starter player, as InitialNetworkCommand.SetupGuestPlayer builds a guest
	public static IPlayer CreateInitPlayer()
	{
		Player p = new Player();
		p.actionPoints = Player.MAX_AP;
		p.gems = 9;
		p.coins = 1000;
		p.stableSize = Player.INITIAL_STABLE_SIZE;
		p.AddItem("food", FoodLookup.GetFoodIdByName("asparagus").ToString(), "10");
		p.activeCritterIndex = -1;
		return p;
	}

	// critter of the given type, or of a type drawn from the token's probability table when no type is given
	public static ICritter CreateCritter(int tokenId, string type = "")
	{
		Critter c = new Critter();
		c.GenerateDefault(string.IsNullOrEmpty(type) ? CritterLookup.GenerateCritterTypeFromToken(tokenId) : type);
		return c;
	}

	public static IPlayer AddCritterToPlayer(IPlayer p, ICritter c)
	{
		p.AddCritter((Critter)c);
		return p;
	}

	public static void ValidatePlayerStableSize(IPlayer p)
	{
		int used = p.critters == null ? 0 : p.critters.Length;
		p.stableSize = Math.Max(p.stableSize, Math.Max(Player.INITIAL_STABLE_SIZE, used));
	}

	// drops critters whose type the game no longer knows, keeps the active index in range
	public static void ValidateCritters(IPlayer p)
	{
		List<Critter> ok = new List<Critter>();
		foreach (Critter c in p.critters ?? new Critter[0])
			if (c != null && !string.IsNullOrEmpty(c.type) && CritterLookup.IsCritterTypeDefined(c.type)) ok.Add(c);
		p.critters = ok.ToArray();
		if (p.activeCritterIndex >= p.critters.Length) p.activeCritterIndex = p.critters.Length - 1;
	}

	// keeps only well-formed [type, id, quantity] entries with a positive quantity
	public static void ValidateItems(IPlayer p)
	{
		List<string[]> ok = new List<string[]>();
		int n;
		foreach (string[] i in p.playerItems ?? new string[0][])
			if (i != null && i.Length >= 3 && int.TryParse(i[2], out n) && n > 0) ok.Add(i);
		p.playerItems = ok.ToArray();
	}

	// fills what saves from older versions lack
	public static void ApplyQuickFixes(IPlayer p)
	{
		if (p.questProgress == null) p.questProgress = new int[0][];
		if (p.defenseCritters == null || p.defenseCritters.Length < Player.MAX_DEF_CRITTERS)
		{
			int[] d = p.defenseCritters ?? new int[0];
			Array.Resize(ref d, Player.MAX_DEF_CRITTERS);
			p.defenseCritters = d;
		}
		if (p.customParams == null) p.customParams = new Dictionary<string, object>();
		if (p.critterCollection == null) p.critterCollection = new string[0];
		foreach (Critter c in p.critters) p.AddCritterToCollection(c.type);
	}

	// every quest enemy must be a critter type the game knows
	public static void ValidateQuestCritters()
	{
		bool telnotix = Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO;
		foreach (var region in telnotix ? QuestLookup.QuestEnemiesTelnotix : QuestLookup.QuestEnemies)
			foreach (var stage in region)
				foreach (var variant in stage)
					foreach (string[] enemy in variant)
						if (!CritterLookup.IsCritterTypeDefined(enemy[0]))
							Debug.LogWarning("quest enemy type " + enemy[0] + " is not defined");
	}

	public static void GetAllTokens(IPlayer p)
	{
		foreach (int id in CritterTokenItemLookup.CRITTER_TOKEN_ITEM_TYPE_REFERENCE.Keys)
			p.AddItem("token", id.ToString(), "1");
	}

	public static void MakeAllCrittersFull(IPlayer p) { foreach (Critter c in p.critters) c.trainingAttributes.hunger = 0; }
	public static void MakeAllCrittersHungry(IPlayer p) { foreach (Critter c in p.critters) c.trainingAttributes.hunger = 100; }
	public static void MakeAllCrittersHappy(IPlayer p) { foreach (Critter c in p.critters) c.trainingAttributes.sadness = 0; }
	public static void MakeAllCrittersUnhappy(IPlayer p) { foreach (Critter c in p.critters) c.trainingAttributes.sadness = 100; }

	public static void ResetMaturity(IPlayer p)
	{
		foreach (Critter c in p.critters)
		{
			ICritterTypeLookup t = CritterLookup.CritterReference(c.type);
			c.trainingAttributes.maturity = "juvenile";
			c.trainingAttributes.juvenilePoints = t.juvenilePoints;
			c.trainingAttributes.adultPoints = t.adultPoints;
		}
	}

	public static bool IsAchievementEnabled(string name) { return Array.IndexOf(hiddenAchievements, name) < 0; }

	// true when the name is acceptable: not blank and free of listed words
	public static bool IsNameAllowed(string name)
	{
		if (string.IsNullOrEmpty(name) || name.Trim().Length == 0) return false;
		string n = name.ToLowerInvariant();
		foreach (string w in profanities) if (n.Contains(w)) return false;
		return true;
	}

	public static void UpdateGame(string url) { Application.OpenURL(url); }

	public static long GetUTCTimeStampNow() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
	public static DateTime ConvertUTCTimeStampToUTCDateTime(long secs) { return DateTimeOffset.FromUnixTimeSeconds(secs).UtcDateTime; }
	public static int GetNumberOfDays(DateTime from, DateTime to) { return (to.Date - from.Date).Days; }

	public static T GetEnumValueFromString<T>(string s) { return (T)Enum.Parse(typeof(T), s, true); }

	public static void Swap<T>(T[] a, int i, int j) { T t = a[i]; a[i] = a[j]; a[j] = t; }

	// bell-shaped random value in [min, max): mean of n uniform draws, peak moved to the fraction peak of the range
	public static float PureBell(float min, float max, int n, float peak)
	{
		double s = 0;
		for (int i = 0; i < n; i++) s += rng.NextDouble();
		double u = s / n;
		double x = u < 0.5 ? u * 2 * peak : peak + (u - 0.5) * 2 * (1 - peak);
		return (float)(min + x * (max - min));
	}

	// asset-bundle file and asset names as AssetBundleDownloadList keys them: file name, lower case
	public static string FixLocalAssetBundleName(this string path)
	{
		string f = Path.GetFileName(path).ToLowerInvariant();
		return f.EndsWith(AssetBundleManager.ASSETBUNDLE_FILE_EXT) ? f : f + AssetBundleManager.ASSETBUNDLE_FILE_EXT;
	}

	public static string FixLocalAssetBundleAssetName(this string path) { return Path.GetFileNameWithoutExtension(path).ToLowerInvariant(); }

	public static Rect CenterRectangle(Rect r) { return new Rect((Screen.width - r.width) / 2, (Screen.height - r.height) / 2, r.width, r.height); }
	public static Rect CenterRectangleX(Rect r) { return new Rect((Screen.width - r.width) / 2, r.y, r.width, r.height); }
	public static Rect CenterRectangleInRect(Rect r, Rect outer) { return new Rect((outer.width - r.width) / 2, (outer.height - r.height) / 2, r.width, r.height); }

	public static Color CombineColors(Color[] colors)
	{
		Color c = Color.white;
		foreach (Color x in colors) c = new Color(c.r * x.r, c.g * x.g, c.b * x.b, c.a * x.a);
		return c;
	}

	public static Transform FindInChildren(this Transform parent, string name)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform c = parent.GetChild(i);
			if (c.name == name) return c;
			Transform found = c.FindInChildren(name);
			if (found != null) return found;
		}
		return null;
	}

	public static void SetGOLayerRecursively(Transform t, int layer)
	{
		foreach (Transform c in t.GetComponentsInChildren<Transform>(true)) c.gameObject.layer = layer;
	}

	public static void ChangeLayersRecursively(GameObject go, string layerName) { SetGOLayerRecursively(go.transform, LayerMask.NameToLayer(layerName)); }

	public static void ChangeGameObjectColor(GameObject go, Color c)
	{
		foreach (SpriteRenderer r in go.GetComponentsInChildren<SpriteRenderer>(true)) r.color = c;
	}

	public static void ChangeSpriteColorRecursively(GameObject go, Color c)
	{
		foreach (UISprite s in go.GetComponentsInChildren<UISprite>(true)) s.color = c;
	}

	public static void ChangeSpriteOrderInLayerRecursively(GameObject go, int order)
	{
		foreach (Renderer r in go.GetComponentsInChildren<Renderer>(true)) r.sortingOrder = order;
	}

	// shifts the depth of every NGUI widget under go, keeping their order
	public static void ChangeDepthOfSprites(GameObject go, int delta)
	{
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) w.depth += delta;
	}

	public static void DisableAllColliders(Transform t) { SetColliders(t, false); }
	public static void EnableAllColliders(Transform t) { SetColliders(t, true); }
	static void SetColliders(Transform t, bool on) { foreach (Collider c in t.GetComponentsInChildren<Collider>(true)) c.enabled = on; }

	public static void SetAllNGUIButtonsState(Transform t, UIButtonColor.State state, bool instant)
	{
		foreach (UIButtonColor b in t.GetComponentsInChildren<UIButtonColor>(true)) b.SetState(state, instant);
	}

	// replaces each pair[0] with pair[1] in every label under t
	public static void ReplaceNGUIText(Transform t, string[][] pairs)
	{
		foreach (UILabel l in t.GetComponentsInChildren<UILabel>(true))
			foreach (string[] p in pairs) l.text = l.text.Replace(p[0], p[1]);
	}
}
