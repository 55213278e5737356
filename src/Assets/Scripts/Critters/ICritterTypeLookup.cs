using UnityEngine;

namespace zalsario {
	/// <summary>
	/// Per-type data: defaults, affinities, growth points, assets and skills.
	/// </summary>
	public interface ICritterTypeLookup
	{
		int typeStarRating { get; set; }
		string defaultName{ get;set; } // default name 
		
		// Initialization
		ELEMENT element{ get;set; } // element type
		
		string abGOFileName { get; set; }
		string urlGameObject { get;set; } // url of the .unity3d file to use
		string[] gfx { get; set; }
		string[] sfx { get; set; }
		string urlPortrait { get;set; } // critter portrait url
		string urlIcon { get; set; }
		
		int hpDefault{ get;set; } // hp setting
		float powerDefault{ get;set; } // power setting
		
		int vitDefault { get; set; } // setting
		int strDefault { get; set; } // setting
		int intDefault { get; set; } // setting
		int agiDefault { get; set; }  // setting
		
		int armorDefault { get; set; }
		int protectionDefault { get; set; }
		int evasionDefault { get; set; }
		int criticalChanceDefault { get; set; }
		int resistanceDefault { get; set; }
		
		int vitAffinity { get; set; }
		int strAffinity { get; set; }
		int intAffinity { get; set; }
		int agiAffinity { get; set; }
		int defAffinity { get; set; }

		int juvenilePoints { get; set; } // points needed to evolve from juvenile to adult. (replace the current level ups at level 5 and level 10)
		int adultPoints { get; set; } // points needed before critter reaches max level
		int maxAdultPoints { get; set; } // max AP old value after any events

		string family { get; set; }
		string type { get; set; }

		string description { get; set; }
		/// <summary>
		/// This is the concrete CritterSkill type, not ICritterSkill.
		/// </summary>
		CritterSkill[] skills { get; set; }
		/// <summary>
		/// Nothing here ties the length of skillTriggers to skills.
		/// </summary>
		string[] skillTriggers { get; set; }
		string[] otherAnimTriggers { get; set; }
		string[] animStates { get; set; }
		string critterSize { get; set; }
		/// <summary>
		/// Get-only, and the only member here without a setter.
		/// </summary>
		Vector2 batlleCritterPopupPosition { get; }
	}
}
