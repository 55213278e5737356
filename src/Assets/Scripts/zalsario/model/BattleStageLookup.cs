/*
 * Static map from battle stage name to resource path, kept sorted by name. The static constructor
 * seeds it from eight stage types. LoadBattleStages replaces every entry and LoadBattleStage adds
 * or overwrites one, both building paths as urlPrefix plus the name. Lookup by name throws for
 * null or unknown names.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace zalsario
{
	public class BattleStageLookup : IBattleStageLookup {
		public static string urlPrefix = "BattleStages/";
		private static SortedDictionary<string, string> BATTLE_STAGE_TYPE_REFERENCE;
		
		static BattleStageLookup()
		{
			BATTLE_STAGE_TYPE_REFERENCE = new SortedDictionary<string, string>();
			BATTLE_STAGE_TYPE_REFERENCE.Add(new LakeRivienne().battleBg, new LakeRivienne().battleBgUrl);
			BATTLE_STAGE_TYPE_REFERENCE.Add(new EnigmaticSpring().battleBg,  new EnigmaticSpring().battleBgUrl);
			BATTLE_STAGE_TYPE_REFERENCE.Add(new MushroomForest().battleBg,  new MushroomForest().battleBgUrl);
			BATTLE_STAGE_TYPE_REFERENCE.Add(new ElnidoMountains().battleBg, new ElnidoMountains().battleBgUrl);
			BATTLE_STAGE_TYPE_REFERENCE.Add(new CapeFjord().battleBg,  new CapeFjord().battleBgUrl);
			BATTLE_STAGE_TYPE_REFERENCE.Add(new EmpyreanHalls().battleBg,  new EmpyreanHalls().battleBgUrl);
			BATTLE_STAGE_TYPE_REFERENCE.Add(new TavonRuins().battleBg, new TavonRuins().battleBgUrl);
			BATTLE_STAGE_TYPE_REFERENCE.Add(new MountMordun().battleBg,  new MountMordun().battleBgUrl);			
		}
		
		/// <summary>
		/// Returns the live dictionary itself, so a caller's changes affect every later lookup.
		/// </summary>
		public static SortedDictionary<string, string> BattleStageReference()
		{
			return BATTLE_STAGE_TYPE_REFERENCE;
		}
		
		public static string BattleStageReference(string stageName)
		{		
			// Checking null first avoids the ArgumentNullException that ContainsKey would raise,
			// so both cases give the same UnityException.
			if(stageName == null || ! BATTLE_STAGE_TYPE_REFERENCE.ContainsKey(stageName) ) {
				throw new UnityException("battle stage <"+stageName+"> is not defined");
			} 		
			return BATTLE_STAGE_TYPE_REFERENCE[stageName];
		}
		
		public static void LoadBattleStages(ref IList<string> newBattleStages)
		{
			// Entries are cleared first, so seeded stages missing from the list disappear. A
			// duplicate name makes Add throw partway, leaving only the names before it. For
			// example, "Cave" maps to "BattleStages/Cave".
			BATTLE_STAGE_TYPE_REFERENCE.Clear();
			for (int i = 0; i < newBattleStages.Count; i++) {
				BATTLE_STAGE_TYPE_REFERENCE.Add(newBattleStages[i], urlPrefix+newBattleStages[i]);
			}
			Debug.Log ("battle stages loaded");
		}
		
		public static void LoadBattleStage(string newBattleStage)
		{
			BATTLE_STAGE_TYPE_REFERENCE[newBattleStage] = urlPrefix+newBattleStage;			
		}
	}
}
