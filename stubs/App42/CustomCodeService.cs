// Stand-in for App42's custom code service and, behind it, a plain stand-in for the game's server-side custom code (which isn't
// rebuilt here): each service the game runs is answered from the stored documents and the request, in the reply shape its caller parses.
using System;
using System.Collections.Generic;
using System.Linq;
using com.shephertz.app42.paas.sdk.csharp.storage;
using SimpleJSON;
using NJ = Newtonsoft.Json.Linq;
using Rec = com.shephertz.app42.paas.sdk.csharp.App42Store.DocRec;

namespace com.shephertz.app42.paas.sdk.csharp.customcode
{
	public class CustomCodeService : App42BaseService
	{
		public void RunJavaCode (string name, JSONClass requestBody, App42CallBack callBack)
		{
			Answer (callBack, () => GameServer.Run (name, requestBody == null ? new NJ.JObject () : (NJ.JObject)requestBody.t));
		}
	}

	static class GameServer
	{
		static string Db { get { return new AssemblyCSharp.Constant ().dbName; } }

		internal static SimpleJSON.JObject Run (string name, NJ.JObject body)
		{
			var reply = new NJ.JObject ();
			string service = new string ((name ?? string.Empty).ToLowerInvariant ().Where (char.IsLetterOrDigit).ToArray ());
			switch (service) {
			case "ping":
				reply ["resp_bool"] = "true";
				break;
			case "echo":
				reply = (NJ.JObject)body.DeepClone ();
				break;
			case "createnewplayer": {
					string user = User (body);
					var rec = Find ("Player", "playerName", user) ?? Insert ("Player", StarterPlayer (user, Arg (body, "fbemail", "email")));
					reply ["resp_storage"] = StorageService.Result (Db, "Player", new List<Rec> { rec }).ToString ();
					break;
				}
			case "reduceap":
			case "reducepp": {
					string field = service == "reduceap" ? "actionPoints" : "pvpPoints";
					int cost = Int (Arg (body, service.Substring (6), "amount", "value"));
					var rec = Find ("Player", "playerName", User (body));
					int have = rec == null || rec.doc [field] == null ? 0 : (int)rec.doc [field];
					bool ok = rec != null && cost >= 0 && have >= cost;
					if (ok) Save (rec, field, have - cost);
					reply ["resp_bool"] = ok ? "true" : "false";
					break;
				}
			case "createnewcritterfromtoken": {
					// the critter type is drawn from the game's own token odds; "" when the token has none
					string type = string.Empty;
					try {
						type = zalsario.CritterLookup.GenerateCritterTypeFromToken (Int (Arg (body, "token", "tokenid", "tokenrarity")));
					} catch (Exception) {
					}
					reply ["resp_critter"] = type;
					break;
				}
			case "getservertime":
				reply ["resp_servertime"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds ().ToString ();
				break;
			case "getrankings": {
					var me = Ranking (User (body));
					var ranked = Ranked ();
					reply ["resp_rankings"] = new NJ.JArray (ranked.Take (100).Select (r => Model (r, ranked))).ToString (Newtonsoft.Json.Formatting.None);
					reply ["resp_my_ranking"] = Text (Model (me, ranked));
					break;
				}
			case "getownrank": {
					var me = Ranking (User (body));
					reply ["resp_my_ranking"] = Text (Model (me, Ranked ()));
					break;
				}
			case "getpossiblematches": {
					// the three ranked players with a saved game nearest in rating; kept as the player's current matches
					string user = User (body);
					var me = Ranking (user);
					var ranked = Ranked ();
					double elo = Elo (me);
					var matches = ranked.Where (r => r != me && Find ("Player", "playerName", Name (r)) != null)
						.OrderBy (r => Math.Abs (Elo (r) - elo)).Take (3).ToList ();
					var doc = new NJ.JObject { ["playerName"] = user, ["matches"] = new NJ.JArray (matches.Select (Name)) };
					var cur = Find ("PvpCurrMatches", "playerName", user);
					if (cur == null) Insert ("PvpCurrMatches", doc); else Save (cur, "matches", doc ["matches"]);
					reply ["resp_matches"] = new NJ.JArray (matches.Select (r => Model (r, ranked))).ToString (Newtonsoft.Json.Formatting.None);
					break;
				}
			case "updaterankings": {
					// Elo with K = 32; the delta is the player's (the enemy's is its negative)
					var me = Ranking (User (body));
					var enemy = Ranking (Need (Arg (body, "enemyname", "enemy"), "enemyname"));
					bool won = new JSONData (Arg (body, "winner", "iswon") ?? "false").AsBool;
					double expected = 1 / (1 + Math.Pow (10, (Elo (enemy) - Elo (me)) / 400));
					int delta = (int)Math.Round (32 * ((won ? 1 : 0) - expected));
					Save (me, "eloRating", Clamp (Elo (me) + delta));
					Save (enemy, "eloRating", Clamp (Elo (enemy) - delta));
					var ranked = Ranked ();
					reply ["resp_my_new_ranking"] = Text (Model (me, ranked));
					reply ["resp_enemy_new_ranking"] = Text (Model (enemy, ranked));
					reply ["resp_elo_delta"] = delta;
					break;
				}
			case "applypvprewards": {
					// once per finished tournament cycle (Admin "pvp" doc's cycle - 1): the PvpRewards "default" row whose rank
					// bound covers the player's rank; rank -1 when nothing is due
					string user = User (body);
					var me = Ranking (user);
					var ranked = Ranked ();
					var model = Model (me, ranked);
					var admin = Find ("Admin", "dataContent", "pvp");
					int cycle = admin == null || admin.doc ["cycle"] == null ? 0 : (int)admin.doc ["cycle"];
					var table = Find ("PvpRewards", "rewardsType", "default");
					var rows = table == null ? new List<NJ.JObject> () : (table.doc ["rewards"] as NJ.JArray ?? new NJ.JArray ()).OfType<NJ.JObject> ().OrderBy (r => (double?)r ["rank"] ?? double.MaxValue).ToList ();
					int myRank = (int)model ["rank"];
					var row = rows.FirstOrDefault (r => r ["rank"] != null && myRank <= (double)r ["rank"]);
					bool claimed = Docs ("PvpClaimedRewards").Any (d => (string)d.doc ["playerName"] == user && (int?)d.doc ["cycle"] == cycle - 1);
					if (cycle > 0 && row != null && !claimed) {
						Insert ("PvpClaimedRewards", new NJ.JObject { ["playerName"] = user, ["cycle"] = cycle - 1, ["rank"] = myRank });
						foreach (var key in new[] { "itemRewards", "coinRewards", "gemRewards", "apRewards" })
							if (row [key] != null) model [key] = row [key].DeepClone ();
					} else
						model ["rank"] = -1;
					reply ["resp_my_new_ranking"] = Text (model);
					break;
				}
			default:
				throw new App42NotFoundException ("Custom code '" + name + "' is not deployed.", 1800);
			}
			return new SimpleJSON.JObject (reply);
		}

		// the server's settings the game reads as documents: the PvP tournament (Admin "pvp"), running from now
		internal static void Seed ()
		{
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds ();
			Insert ("Admin", new NJ.JObject { ["dataContent"] = "pvp", ["isRunning"] = true, ["cycle"] = 0, ["subPeriod"] = 0, ["timeStampStart"] = now, ["timeStampEnd"] = now + zalsario.ModelPVPAdmin.SecsTournamentDuration });
		}

		static string Arg (NJ.JObject body, params string[] names)
		{
			foreach (var p in body.Properties ())
				if (names.Contains (p.Name.ToLowerInvariant ().Replace ("_", string.Empty)))
					return new JSONData (p.Value).Value;
			return null;
		}
		static string User (NJ.JObject body) { return Need (Arg (body, "username", "playername", "user"), "username"); }
		static string Need (string v, string name) { return App42BaseService.Need (v, name); }
		static int Int (string v) { return new JSONData (Need (v, "number")).AsInt; }

		static List<Rec> Docs (string coll) { return StorageService.Docs (Db, coll); }
		static Rec Find (string coll, string key, string value) { return StorageService.ByKey (Db, coll, key, value).FirstOrDefault (); }
		static Rec Insert (string coll, NJ.JObject doc)
		{
			var rec = new Rec { id = App42Store.NewId (), doc = doc, createdAt = DateTime.UtcNow, updatedAt = DateTime.UtcNow };
			App42Store.Collection (Db, coll, true).Add (rec);
			return rec;
		}
		static void Save (Rec rec, string key, NJ.JToken value)
		{
			rec.doc [key] = value;
			rec.updatedAt = DateTime.UtcNow;
		}
		static string Text (NJ.JToken t) { return t.ToString (Newtonsoft.Json.Formatting.None); }

		// what a new player's server-side game starts with
		static NJ.JObject StarterPlayer (string user, string fbEmail)
		{
			return new NJ.JObject {
				["playerName"] = user, ["fbEmail"] = fbEmail ?? string.Empty,
				["actionPoints"] = zalsario.Player.MAX_AP, ["pvpPoints"] = zalsario.Player.MAX_PP,
				["gems"] = 9, ["coins"] = 1000, ["maxAPBonus"] = 0, ["maxAPBonusSecsRemaining"] = 0,
				["critters"] = new NJ.JArray (), ["activeCritterIndex"] = -1, ["critterBattleSize"] = 0,
				["stableSize"] = zalsario.Player.INITIAL_STABLE_SIZE, ["playerItems"] = new NJ.JArray (), ["questProgress"] = new NJ.JArray (),
				["defenseCritters"] = new NJ.JArray (), ["eloRating"] = 0, ["currentStageRetryCount"] = -1, ["battleCountForRegion"] = 0,
				["critterCollection"] = new NJ.JArray ()
			};
		}

		// PvP rankings: one PvpRankings doc per player (made at the default rating when first needed), ranked by rating
		static Rec Ranking (string user)
		{
			return Find ("PvpRankings", "playerName", user) ?? Insert ("PvpRankings", new NJ.JObject { ["playerName"] = user, ["eloRating"] = zalsario.ModelPVP.DEFAULT_ELORATING });
		}
		static List<Rec> Ranked ()
		{
			foreach (var p in Docs ("Player")) if (p.doc ["playerName"] != null) Ranking ((string)p.doc ["playerName"]);
			return Docs ("PvpRankings").OrderByDescending (Elo).ThenBy (r => r.createdAt).ToList ();
		}
		static string Name (Rec r) { return (string)r.doc ["playerName"]; }
		static double Elo (Rec r) { return r.doc ["eloRating"] == null ? zalsario.ModelPVP.DEFAULT_ELORATING : (double)r.doc ["eloRating"]; }
		static double Clamp (double elo) { return Math.Max (zalsario.ModelPVP.MIN_ELORATING, Math.Min (zalsario.ModelPVP.MAX_ELORATING, elo)); }
		static NJ.JObject Model (Rec r, List<Rec> ranked)
		{
			string user = Name (r);
			var avatar = App42Store.files.FirstOrDefault (f => f.name == "avatar" && f.user == user);
			return new NJ.JObject {
				["playerName"] = user, ["rank"] = ranked.IndexOf (r) + 1, ["eloRating"] = Elo (r), ["avatarURL"] = avatar == null ? string.Empty : avatar.url,
				["itemRewards"] = new NJ.JArray (), ["coinRewards"] = 0, ["gemRewards"] = 0, ["apRewards"] = 0
			};
		}
	}
}
