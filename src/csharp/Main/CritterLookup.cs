using System;
using System.Collections.Generic;

namespace zalsario
{
	/// <summary>
	/// This class stores the reference critter data.
	/// </summary>
	public class CritterLookup : ICritterLookup
	{
		//maximum stat gain per level up.
		public const int MAX_STAT_GAIN_PER_LEVEL = 3;
		/// <summary>
		/// The min critter level.
		/// </summary>
		public static float MinCritterLevel;

		/// <summary>
		/// The max critter level.
		/// </summary>
		public static float MaxCritterLevel;

		/// <summary>
		/// The min critter rarity.
		/// </summary>
		public static float MinCritterRarity;

		/// <summary>
		/// The max critter rarity.
		/// </summary>
		public static float MaxCritterRarity;

		/// <summary>
		/// The min critter skill level.
		/// </summary>
		public static int MinCritterSkillLevel;

		/// <summary>
		/// The max critter skill level.
		/// </summary>
		public static int MaxCritterSkillLevel;
		
		/// <summary>
		/// The critter type reference. 
		/// </summary>
		private static SortedDictionary <string, ICritterTypeLookup> CRITTER_TYPE_REFERENCE = new SortedDictionary<string, ICritterTypeLookup>();

		/// <summary>
		/// Second table built by its own DicRoutine call. LoadCritterTypes and LoadCritterType
		/// never touch it, so it keeps the built-in types that RestoreSingleCritterFromCode copies
		/// from.
		/// </summary>
		private static SortedDictionary <string, ICritterTypeLookup> CRITTER_TYPE_REFERENCE_BACKUP = new SortedDictionary<string, ICritterTypeLookup>();

		static CritterLookup()
		{
			MinCritterLevel = 1.0f;
			MaxCritterLevel = 20.0f;
			MinCritterRarity = 1.0f;
			MaxCritterRarity = 5.0f;
			MinCritterSkillLevel = 1;
			MaxCritterSkillLevel = 3;

			//retain data for restoration
			CRITTER_TYPE_REFERENCE = DicRoutine ();
			// A separate call, so the backup holds its own instances and changes made to entries
			// in the live table do not reach it.
			CRITTER_TYPE_REFERENCE_BACKUP = DicRoutine ();
		}

		/// <summary>
		/// Builds a new table on every call. Add throws ArgumentException on a duplicate key, so
		/// every type string here must be unique. Each line makes one instance to read its type and
		/// stores a second one.
		/// </summary>
		private static SortedDictionary <string, ICritterTypeLookup> DicRoutine()
		{
			SortedDictionary<string, ICritterTypeLookup> dictionary = new SortedDictionary<string, ICritterTypeLookup>();
			dictionary.Add(new UmariFire().type,new UmariFire());
			dictionary.Add(new UmariHoly().type, new UmariHoly());

			dictionary.Add(new SargeEarth().type, new SargeEarth());
			dictionary.Add(new SargeWater().type, new SargeWater());
			dictionary.Add(new SargeFire().type, new SargeFire());

			dictionary.Add(new ManticoreWater().type, new ManticoreWater());

			dictionary.Add(new KhrystalWater().type, new KhrystalWater());

			dictionary.Add(new KentoidEarth().type, new KentoidEarth());
			dictionary.Add(new KentoidHoly().type, new KentoidHoly());

			dictionary.Add(new KamilaEarth().type, new KamilaEarth());
			dictionary.Add(new KamilaWind().type, new KamilaWind());

			dictionary.Add(new HomuraWind().type, new HomuraWind());

			dictionary.Add(new GirardoEarth().type, new GirardoEarth());
			dictionary.Add(new GirardoFire().type, new GirardoFire());
			dictionary.Add(new GirardoWater().type, new GirardoWater());
			dictionary.Add(new GirardoWind().type, new GirardoWind());

			dictionary.Add(new DirinHoly().type, new DirinHoly());

			dictionary.Add(new AvellineEarth().type, new AvellineEarth());
			dictionary.Add(new AvellineFire().type, new AvellineFire());
			dictionary.Add(new AvellineWater().type, new AvellineWater());
			dictionary.Add(new AvellineWind().type, new AvellineWind());

			dictionary.Add(new Tomato1Wind().type, new Tomato1Wind());
			dictionary.Add(new Tomato2Water().type, new Tomato2Water ());

			dictionary.Add(new TomatoEarth().type, new TomatoEarth());
			dictionary.Add(new TomatoWind2().type, new TomatoWind2 ());

			dictionary.Add(new RavanaFire().type, new RavanaFire());

			dictionary.Add(new NirvamEarth().type, new NirvamEarth());

			dictionary.Add(new GramHoly().type, new GramHoly());

			dictionary.Add(new GhastWind().type, new GhastWind());

			dictionary.Add(new JairikiFire().type, new JairikiFire());
			dictionary.Add(new JairikiWater().type, new JairikiWater());

			dictionary.Add(new EmmanFire().type, new EmmanFire());
			dictionary.Add(new EmmanWater().type, new EmmanWater());
			dictionary.Add(new EmmanWind().type, new EmmanWind());

			// The setting is read when this runs, so the table matches the setting at that moment.
			// RestoreCritterListFromCode rebuilds it with the setting current then.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || 
				Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				// Remove returns false without throwing if the key is absent. The replacement
				// entries are then added with Add, so their types must not already be present.
				dictionary.Remove(new TomatoWind2().type);
				dictionary.Add (new NunooEarth().type, new NunooEarth());
				dictionary.Add(new IgkniteFeera().type, new IgkniteFeera());
				dictionary.Add(new Igknite().type, new Igknite());
				dictionary.Add(new HoorahPioux().type, new HoorahPioux());
				dictionary.Add(new BlutoJiroh().type, new BlutoJiroh());
			}

			return dictionary;
		}

		/// <summary>
		/// Replaces the live table with new built-in instances, dropping anything loaded through
		/// LoadCritterTypes or LoadCritterType. The backup is not changed.
		/// </summary>
		public static void RestoreCritterListFromCode()
		{
			CRITTER_TYPE_REFERENCE = DicRoutine();
		}

		public static void RestoreSingleCritterFromCode( string critterType )
		{
			// Makes a new object of the backup entry's runtime type through its parameterless
			// constructor. A type missing from the backup, such as one only loaded at runtime,
			// throws KeyNotFoundException.
			CRITTER_TYPE_REFERENCE[critterType] = (ICritterTypeLookup) Activator.CreateInstance(CRITTER_TYPE_REFERENCE_BACKUP[critterType].GetType());
		}

		/// <summary>
		/// Results follow the sorted key order. Returns an empty array when no type has that star
		/// rating.
		/// </summary>
		public static string[] GetCritterTypesWithStarRarity(int starRarity)
		{
			List<string> critterType = new List<string>();
			foreach( ICritterTypeLookup lookup in CRITTER_TYPE_REFERENCE.Values)
			{
				if( lookup.typeStarRating == starRarity)
				{
					critterType.Add(lookup.type);
				}
			}

			return critterType.ToArray();
		}

		/// <summary>
		/// Gets the critter reference.
		/// </summary>
		/// <value>The critter reference.</value>
		public static SortedDictionary <string, ICritterTypeLookup> CritterReference()
		{
			// Returns the live dictionary itself, so changes made by a caller alter the shared
			// table.
			return CRITTER_TYPE_REFERENCE;
		}

		/// <summary>
		/// Gets the critter reference.
		/// </summary>
		/// <value>The critter reference.</value>
		public static ICritterTypeLookup CritterReference(string type)
		{
			// The null check comes first because ContainsKey throws on a null key.
			if (type == null || !CRITTER_TYPE_REFERENCE.ContainsKey(type))
			{
				throw new UnityEngine.UnityException("critter type <" + type + "> is not defined");
			}
			return CRITTER_TYPE_REFERENCE[type];
		}

		/// <summary>
		/// Gets the critter level.
		/// </summary>
		/// <returns>The critter level.</returns>
		/// <param name="experience">Experience.</param>
		public static int GetCritterLevel( string critterType, float experience )
		{
			return CritterSkillLookup.GetCritterLevel( critterType, experience ) ;
		}

		public static int GetCritterExperience( string critterType, int level )
		{
			CritterSkillLookup lookup = new CritterSkillLookup();
			// The float minimum experience is rounded to the nearest int, so a value of 12.5 may
			// round either way.
			return UnityEngine.Mathf.RoundToInt( lookup.GetMinExpAtLevel( critterType, level));
		}

		public static int GetStatPointsGainedPerRarity( int rarity, int initialLevel, int finalLevel )
		{
			return CritterSkillLookup.GetTotalStatPointsGainedPerRarity(rarity, initialLevel, finalLevel);
		}

		/// <summary>
		/// Gets the max exp of critter type.
		/// </summary>
		/// <returns>The max exp of critter type.</returns>
		/// <param name="critterType">Critter type.</param>
		public static float GetMaxExpOfCritterType( string critterType )
		{
			return CritterSkillLookup.GetMaxExpOfCritterType( critterType );
		}

		/// <summary>
		/// Generates the critter type from token.
		/// </summary>
		/// <returns>The critter type from token.</returns>
		/// <param name="tokenRarity">Token rarity.</param>
		public static string GenerateCritterTypeFromToken( int tokenRarity )
		{
			// Under TELNOTIX or MIRIZO a separate probability table is used, matching the
			// different critter set built in DicRoutine.
			Dictionary<string, float> probTable;
			if( Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || 
				Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
			{
				probTable = CritterTokenItemLookup.CritterTokenProbabilitiesForTelnotix[tokenRarity];
			}
			else
			{
				probTable = CritterTokenItemLookup.CritterTokenProbabilities[tokenRarity];
			}

			// Covers a null entry for this rarity.
			if( probTable == null)
			{
				throw new Exception("tokenRarity " + tokenRarity + " not yet implemented");
			}

			//extract random probability
			float randomProb = UnityEngine.Random.Range(0.0f, 100.0f);
			float sumProb = 0;
			string criterType = string.Empty;

			//iterate over critter types, find which type is in proper probability bracket
			foreach( KeyValuePair<string,  float> critterTypeEntry in probTable)
			{
				// Cumulative pick. For entries A:60 and B:40, a roll of 75 passes A's total of 60
				// and stops at B's total of 100. The chance of each entry equals its share of 100.
				sumProb += critterTypeEntry.Value;
				if( randomProb <= sumProb )
				{
					//this is the key we need
					criterType = critterTypeEntry.Key;
					break;
				}
			}

			// Reached when the table is empty or its values sum to less than the roll. In that
			// case every roll above the sum throws.
			if( string.IsNullOrEmpty( criterType))
			{
				
				throw new Exception("can't find critter type to extract from token");
			}

			return criterType;
		}

		/// <summary>
		/// Verifies the common rare and exotic token probabilities of CritterTokenItemLookup
		/// </summary>
		/// <param name="minstar">Minstar.</param>
		/// <param name="maxstar">Maxstar.</param>
		/// <param name="probs">Probs.</param>
		private static void VerifyCommonRareExoticTokenProbabilities(int minstar, int maxstar, float[] probs)
		{
			// One probability is needed per star, inclusive. For stars 3 to 5 the array needs 3
			// entries.
			if( maxstar - minstar + 1 != probs.Length)
			{
				throw new UnityEngine.UnityException("invalid token probability assignment");
			}

			//verify that sum of elements of probability array is 100
			float sum = 0.0f;
			for (int i = 0; i < probs.Length; ++i)
			{
				sum += probs[i];
			}

			// The sum is truncated before comparing, so 100.9 passes but 99.99 fails.
			if ((int)sum != 100)
			{
				throw new UnityEngine.UnityException("invalid token probability sum");
			}
		}

		public static void LoadCritterTypes(ref IList<ICritterTypeLookup> newCritterTypes )
		{
			// The table is cleared first. A duplicate type then throws from Add and leaves only
			// the entries added before it.
			CRITTER_TYPE_REFERENCE.Clear();
			for( int ctr = 0 ; ctr < newCritterTypes.Count; ++ctr)
			{
				CRITTER_TYPE_REFERENCE.Add(newCritterTypes[ctr].type, newCritterTypes[ctr] );
			}
			UnityEngine.Debug.Log (string.Format("critter types loaded"));
		}

		public static void LoadCritterType( ICritterTypeLookup newCritterType )
		{
			// The indexer adds or replaces, so unlike LoadCritterTypes a repeated type never
			// throws.
			CRITTER_TYPE_REFERENCE[newCritterType.type] = newCritterType;
		}

		public static bool IsCritterTypeDefined( string newCritterType )
		{
			// ContainsKey throws on a null argument.
			return CRITTER_TYPE_REFERENCE.ContainsKey(newCritterType);
		}
	}
}
