/*
 * Provides an editable ICritterTypeLookup backed by auto-properties, created either from JSON
 * through JsonFx or by copying another lookup such as AvellineWind. Clone reads each member of the
 * source and stores the result, so values that depend on Networking.CorporateSettings are fixed at
 * the moment of copying. Strings and string arrays are copied into new instances, and skills into
 * new CritterSkill objects.
 */
namespace zalsario
{
	using JsonFx.Json;
	using UnityEngine;

	public class CritterTypeDefinition : ICritterTypeLookup
	{
		/// <summary>
		/// Defaults to the origin; Clone replaces it with the source's offset.
		/// </summary>
		private Vector2 _batlleCritterPopupPosition = new Vector2 (0f, 0f);

		/// <summary>
		/// Sets most members to zero, empty strings or sized arrays. abGOFileName, sfx and
		/// description stay null, and hpDefault, powerDefault and maxAdultPoints stay 0.
		/// </summary>
		public CritterTypeDefinition ()
		{
			typeStarRating = 0;
			defaultName = string.Empty;
			element = ELEMENT.NEUTRAL;
			urlGameObject = string.Empty;
			urlIcon = string.Empty;
			gfx = new string[0];
			urlPortrait = string.Empty;
			vitAffinity = 0;
			strAffinity = 0;
			intAffinity = 0;
			agiAffinity = 0;
			defAffinity = 0;
			vitDefault = 0;
			strDefault = 0;
			intDefault = 0;
			agiDefault = 0;
			evasionDefault = 0;
			criticalChanceDefault = 0;
			resistanceDefault = 0;
			armorDefault = 0;
			protectionDefault = 0;
			juvenilePoints = 0;
			adultPoints = 0;
			family = string.Empty;
			type = string.Empty;
			// Three null slots, not three skills; cloning a freshly built instance would fail when
			// CloneCritterSkill receives a null entry.
			skills = new CritterSkill[3];
			skillTriggers = new string[3];
			otherAnimTriggers = new string[3];
			animStates = new string[6];
			critterSize = string.Empty;
		}

		#region ICritterTypeLookup implementation

		public int typeStarRating { get; set; }

		public string defaultName { get; set; }

		public ELEMENT element { get; set; }

		public string abGOFileName { get; set; }

		public string urlGameObject { get; set; }

		public string urlIcon { get; set; }

		public string[] gfx { get; set; }

		public string[] sfx { get; set; }

		public string urlPortrait { get; set; }

		public int hpDefault { get; set; }

		public float powerDefault { get; set; }

		public int vitAffinity { get; set; }
		
		public int strAffinity { get; set; }
		
		public int intAffinity { get; set; }
		
		public int agiAffinity { get; set; }

		public int defAffinity { get; set; }

		public int vitDefault { get; set; }
		
		public int strDefault { get; set; }
		
		public int intDefault { get; set; }
		
		public int agiDefault { get; set; }

		public int evasionDefault { get; set; }
		
		public int criticalChanceDefault { get; set; }

		public int resistanceDefault { get; set; }

		public int armorDefault { get; set; }

		public int protectionDefault { get; set; }

		public int juvenilePoints { get; set; }

		public int adultPoints { get; set; }

		public int maxAdultPoints { get; set; }

		public string family { get; set; }
		
		public string type { get; set; }

		public string description { get; set; }

		public CritterSkill[] skills { get; set; }

		public string[] skillTriggers { get; set; }

		public string[] otherAnimTriggers { get; set; }

		public string[] animStates { get; set; }
		
		public string critterSize { get; set; }

		public Vector2 batlleCritterPopupPosition {
			get{ return _batlleCritterPopupPosition;}
			set{ _batlleCritterPopupPosition = value;}
		}
		
		#endregion
		
		/// <summary>
		/// JsonFx builds the object with the parameterless constructor, so members missing from the
		/// JSON keep that constructor's values.
		/// </summary>
		public static CritterTypeDefinition CreateFromJSONString (string jsonString)
		{
			return JsonReader.Deserialize<CritterTypeDefinition> (jsonString);
		}

		/// <summary>
		/// Preconditions: source, source.skills and every skill entry must be non-null.
		/// defaultName, family, type, urlGameObject, urlIcon, urlPortrait and critterSize must also
		/// be non-null, because string.Copy throws ArgumentNullException on null. Only description
		/// and abGOFileName are guarded. For example, Clone(new AvellineWind()) under a setting
		/// other than TELNOTIX or MIRIZO stores hpDefault 505, and a later setting change leaves it
		/// unchanged.
		/// </summary>
		public static CritterTypeDefinition Clone (ICritterTypeLookup source)
		{
			CritterTypeDefinition dest = new CritterTypeDefinition ();
			dest.adultPoints = source.adultPoints;
			dest.maxAdultPoints = source.maxAdultPoints;
			dest.powerDefault = source.powerDefault;
			dest.batlleCritterPopupPosition = source.batlleCritterPopupPosition;
			dest.agiAffinity = source.agiAffinity;
			dest.agiDefault = source.agiDefault;
			dest.animStates = CloneStringArray (source.animStates);
			dest.defaultName = string.Copy (source.defaultName);
			dest.element = source.element;
			dest.family = string.Copy (source.family);
			dest.gfx = CloneStringArray (source.gfx); 
			dest.hpDefault = source.hpDefault;
			dest.intAffinity = source.intAffinity;
			dest.intDefault = source.intDefault;
			dest.juvenilePoints = source.juvenilePoints;
			dest.otherAnimTriggers = CloneStringArray (source.otherAnimTriggers);
			// source.skills is read again on each pass; for lookups like AvellineWind, each read
			// builds a new but equal array, so the length and entries stay consistent.
			dest.skills = new CritterSkill[source.skills.Length];
			for (int i = 0; i < dest.skills.Length; i++) {
				// A blank skill is filled from the source's skill. The effects array is still
				// shared with that skill.
				dest.skills [i] = new CritterSkill ();
				dest.skills [i].CloneCritterSkill (source.skills [i]);
			}
			dest.skillTriggers = CloneStringArray (source.skillTriggers);
			dest.strAffinity = source.strAffinity;
			dest.strDefault = source.strDefault;
			dest.type = string.Copy (source.type);
			dest.typeStarRating = source.typeStarRating;
			dest.urlGameObject = string.Copy (source.urlGameObject);
			dest.urlIcon = string.Copy (source.urlIcon);
			dest.urlPortrait = string.Copy (source.urlPortrait);
			dest.vitAffinity = source.vitAffinity;
			dest.vitDefault = source.vitDefault;
			// These two members may be null in the source, for example in a default
			// CritterTypeDefinition, so null is passed through instead of being given to
			// string.Copy.
			dest.description = source.description == null ? null : string.Copy (source.description);
			dest.abGOFileName = source.abGOFileName == null ? null : string.Copy (source.abGOFileName);
			dest.sfx = CloneStringArray (source.sfx);
			dest.evasionDefault = source.evasionDefault;
			dest.criticalChanceDefault = source.criticalChanceDefault;
			dest.resistanceDefault = source.resistanceDefault;
			dest.armorDefault = source.armorDefault;
			dest.protectionDefault = source.protectionDefault;
			dest.defAffinity = source.defAffinity;
			dest.critterSize = string.Copy (source.critterSize);
			return dest;
		}

		/// <summary>
		/// Returns null for a null array and an empty array for an empty one. Each non-null entry
		/// becomes a new string instance, and null entries stay null.
		/// </summary>
		private static string[] CloneStringArray (string[] source)
		{
			if (source == null)
				return null;
			string[] dest = new string[source.Length];

			for (int i = 0; i < dest.Length; i++) {
				dest [i] = source [i] == null ? null : string.Copy (source [i]);
			}
			return dest;
		}

		/// <summary>
		/// Replaces dest with a new array the length of source and copies each element; for
		/// reference types the same objects are referenced. A null source throws
		/// NullReferenceException.
		/// </summary>
		private static void CloneArray<T> (ref T[] dest, ref T[] source)
		{
			dest = new T[source.Length];
			for (int i = 0; i < source.Length; i++) {
				dest [i] = source [i];
			}
		}
	}
}
