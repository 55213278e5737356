/*
 * Holds the quest session state shared through IQuestManager: the active region and stage (-1 for
 * none), whether the world map is showing, the open selection windows, and the enemy and player
 * battle lineups. LoadRegionCommand writes currentRegion, and the lineup builders use region and
 * stage to pick a random enemy set from the QuestLookup tables, so both values must be set before
 * a lineup is built. RegionLookup keeps one shared instance per region in a fixed order, where the
 * array index is the region id. Each Region subclass picks its description text from the corporate
 * setting when it is constructed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace zalsario
{
	public class QuestManager : IQuestManager {
		public event OnSelectedCritterEvent SelectedCritterEvent;
		public event OnShowWorld ShowWorldEvent;
		
		public bool isShowingWorld { get; set; }
		public bool isShowingWorldAfterBattle { get; set; }

		public bool highlightShrineButton { get; set; }

		public int currentRegion { get; set; }
		public int currentStage { get; set; }
		
		public GameObject lineupSelectionWindow { get; set; }
		public GameObject critterSelectionWindow { get; set; }

		public ICritter[] currentStageEnemyCritters { get; set; }
		public ICritter[] playerBattleCritters { get; set; }
		
		public int playerCritterLineupSelectionIndex { get; set; }
		
		public IPlayer player { get; set; }
		
		public QuestManager ()
		{
	        // Three battle slots; RemoveCritterFromBattle refills these and nulls any slot past
	        // the player's battle size.
	        playerBattleCritters = new ICritter[3];
	        // -1 means no region or stage is selected. Building a lineup in this state would index
	        // the tables with -1 and throw.
	        this.currentRegion = -1;
	        this.currentStage = -1;
	        this.isShowingWorld = true;
	        this.isShowingWorldAfterBattle = true;
		}
		
		public void CloseLineupSelectionWindow() {
			if(lineupSelectionWindow != null) {
				GameObject.Destroy(lineupSelectionWindow);
			}
		}
		
		public void CloseCritterSelectionWindow() {
			if(critterSelectionWindow != null) {
				GameObject.Destroy(critterSelectionWindow);
				// The event is raised without a null check, so at least one subscriber must be
				// attached before a window is closed this way.
				SelectedCritterEvent();
			}
		}
		
		public void CallShowWorldEvent()
	    {
	        // Going back to the world map clears the selection before listeners run, so handlers
	        // see region and stage as -1.
	        this.currentRegion = -1;
	        this.currentStage = -1;
	        if (ShowWorldEvent != null) {
	            ShowWorldEvent();
	        }
	    }
	    
	    public void CreateEnemyCrittersLineupAtCurrentStage()
	    {
	        Dictionary<string, int> critter_name_count = new Dictionary<string, int>();
	        string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
	        
	        int randomQuestEnemiesIndex = 0;
	        string[][] quest_enemies = null;
	        // The TELNOTIX and MIRIZO settings draw from a separate enemy table; all other
	        // settings use QuestEnemies.
	        if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX  ||  Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
	        	// UnityEngine.Random.Range with int arguments excludes the maximum, so this picks
	        	// a valid index among the enemy-set variants listed for this region and stage.
	        	randomQuestEnemiesIndex = Random.Range(0, QuestLookup.QuestEnemiesTelnotix[this.currentRegion][this.currentStage].Length);
	        	quest_enemies = QuestLookup.QuestEnemiesTelnotix[this.currentRegion][this.currentStage][randomQuestEnemiesIndex];
	        	
	        } else {
	        	randomQuestEnemiesIndex = Random.Range(0, QuestLookup.QuestEnemies[this.currentRegion][this.currentStage].Length);
	        	quest_enemies = QuestLookup.QuestEnemies[this.currentRegion][this.currentStage][randomQuestEnemiesIndex];
	        }
	        // Each enemy row must hold at least eight strings, because indexes 0 to 7 are passed
	        // straight through to CreateFixedEnemyCritterAtStage.
	        int num_enemies = quest_enemies.Length;
	        currentStageEnemyCritters = new ICritter[num_enemies];
	        for(int i = 0; i < num_enemies; ++i)
	        {
	            this.currentStageEnemyCritters[i] = QuestLookup.CreateFixedEnemyCritterAtStage(quest_enemies[i][0], 
																							quest_enemies[i][1], 
																							quest_enemies[i][2], 
																							quest_enemies[i][3], 
																							quest_enemies[i][4], 
																							quest_enemies[i][5], 
																							quest_enemies[i][6], 
																							quest_enemies[i][7]);

	            string critter_name = this.currentStageEnemyCritters[i].name;
	            // Duplicate names get a letter suffix. The first occurrence keeps its name and
	            // sets the count to 1, so the second gets letters[1] and the third gets
	            // letters[2]: three "Wolf" enemies become "Wolf", "Wolf B" and "Wolf C". The
	            // 26-letter string allows at most 26 enemies with the same name.
	            if (critter_name_count.ContainsKey(critter_name))
	            {
	                this.currentStageEnemyCritters[i].name = this.currentStageEnemyCritters[i].name + " " + letters[critter_name_count[critter_name]];
	                critter_name_count[critter_name]++;
	            }
	            else
	            {
	                critter_name_count[critter_name] = 1;
	            }
	        }
	    }
	    
	    /// <summary>
	    /// Builds a lineup the same way as CreateEnemyCrittersLineupAtCurrentStage, except that the
	    /// third field of each enemy row is halved.
	    /// </summary>
	    public void CreateEnemyCrittersLineupForTutorial(string difficulty)
	    {
	        Dictionary<string, int> critter_name_count = new Dictionary<string, int>();
	        string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
	        
	        int randomQuestEnemiesIndex = 0;
	        string[][] quest_enemies = null;
	        if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX  ||  Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
	        	randomQuestEnemiesIndex = Random.Range(0, QuestLookup.QuestEnemiesTelnotix[this.currentRegion][this.currentStage].Length);
	        	quest_enemies = QuestLookup.QuestEnemiesTelnotix[this.currentRegion][this.currentStage][randomQuestEnemiesIndex];
	        	
	        } else {
	        	randomQuestEnemiesIndex = Random.Range(0, QuestLookup.QuestEnemies[this.currentRegion][this.currentStage].Length);
	        	quest_enemies = QuestLookup.QuestEnemies[this.currentRegion][this.currentStage][randomQuestEnemiesIndex];
	        }
	        int num_enemies = quest_enemies.Length;
	        currentStageEnemyCritters = new ICritter[num_enemies];
	        for(int i = 0; i < num_enemies; ++i)
	        {
	            this.currentStageEnemyCritters[i] = QuestLookup.CreateFixedEnemyCritterAtStage(
	                quest_enemies[i][0], 
					quest_enemies[i][1], 
					Mathf.RoundToInt(System.Convert.ToInt32(quest_enemies[i][2])/2).ToString(), 
					quest_enemies[i][3], 
					quest_enemies[i][4], 
					quest_enemies[i][5], 
					quest_enemies[i][6], 
					quest_enemies[i][7]);
	
	            string critter_name = this.currentStageEnemyCritters[i].name;
	            if (critter_name_count.ContainsKey(critter_name))
	            {
	                this.currentStageEnemyCritters[i].name = this.currentStageEnemyCritters[i].name + " " + letters[critter_name_count[critter_name]];
	                critter_name_count[critter_name]++;
	            }
	            else
	            {
	                critter_name_count[critter_name] = 1;
	            }
	        }
	    }
	    
	    /// <summary>
	    /// Removes the critter from the battle. Swaps the critter at index for the last in the battle order.
	    /// </summary>
	    /// <param name="index">Index.</param>
	    public void RemoveCritterFromBattle(int index) {

	        // The size is reduced first, so the loop below walks from index up to the new size and
	        // passes each adjacent pair i and i+1 to Utilities.Swap.
	        this.player.critterBattleSize--;
	        for (int i = index; i < player.critterBattleSize; ++i)
	        {
	            Utilities.Swap<ICritter>(player.critters, i, i + 1);
	        }
			
			// The first critterBattleSize entries of player.critters are mirrored into the battle
			// slots, and the following loop nulls every remaining slot. For example, removing one
			// critter from a size of 3 leaves two filled slots and sets the last slot to null.
			for (int i = 0; i < player.critterBattleSize; ++i) {
	            this.playerBattleCritters[i] = this.player.critters[i];
	        }
	        for (int i = player.critterBattleSize; i < playerBattleCritters.Length; ++i) {
	            this.playerBattleCritters[i] = null;
	        }
	    }
	}
		
	/// <summary>
	/// Plain data for one region. Subclasses fill these fields in their constructors, and
	/// RegionLookup sets id.
	/// </summary>
	public class Region : IRegion {
		public Region ()
		{
		}
		
		public int id { get; set; }
		public string name { get; set; }
		public string description { get; set; }
		
		public string iconName { get; set; }
		
		public string battleBg { get; set; }
		public string battleBgUrl { get; set; }
	}
	
    public class RegionLookup : IRegionLookup
    {
        public RegionLookup()
        {
        }

        /// <summary>
        /// The array order defines the region ids: EnigmaticSpring is 0 and EmpyreanHalls is 7.
        /// These instances are built once, when the static field is initialized, so their
        /// descriptions reflect the corporate setting at that moment.
        /// </summary>
        private static IRegion[] REGIONS_REFERENCE = {
			new EnigmaticSpring(),
            new TavonRuins(),
            new MushroomForest(),
            new MountMordun(), 
            new LakeRivienne(), 
            new CapeFjord(),
			new ElnidoMountains(),
            new EmpyreanHalls()
        };

        /// <summary>
        /// Gets the quest by identifier.
        /// </summary>
        /// <returns>The quest by identifier.</returns>
        /// <param name="id">Identifier.</param>
        public static IRegion GetRegionById(int id)
        {	
			// assign the right id
        	IRegion region = REGIONS_REFERENCE[id];
			// Writes the id onto the shared instance and returns that same object, not a copy; an
			// id outside 0 to 7 throws IndexOutOfRangeException.
			region.id = id;
			return region;
        }
		
		public static int GetRegionIdByName(string regionName) {
			for (int i=0; i<REGIONS_REFERENCE.Length; i++) {
				IRegion region = REGIONS_REFERENCE[i];
				// The comparison is ordinal and ignores case, so "cape fjord" matches "Cape Fjord"
				// and returns 5.
				if (region.name.Equals(regionName, System.StringComparison.OrdinalIgnoreCase)) {
					return i;
				}
			}
			Debug.LogError("Region name " + regionName + " not found in list");
			// -1 is returned after logging an error, which matches the "no region" value used by
			// QuestManager.
			return -1;
		}
    }
	
	public class CapeFjord : Region {
		public CapeFjord() : base() {
			name = "Cape Fjord";
			// LANTEVIA and LANTEVIA_DEMO share one text, TELNOTIX has its own branch, and every
			// other setting falls to the last branch; the other region classes follow the same
			// pattern.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA  || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "This frigid expanse is always in a snowstorm. A much more dreadful area than Mt. Mordun. Going through this region is such a survival feat as there is very little to no life to be found in this place.";
			} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "Snowstorms frequent this frigid place. While no humans live in this wasteland, surprises and danger might await those who venture the ice.";
			} else {
				description = "Snowstorms frequent this frigid place. While no humans live in this wasteland, surprises and danger might await those who venture the ice.";
			}				
			iconName = "cape";
			battleBg = "stage_cape_fjord";
			// battleBgUrl is the battleBg name under the BattleStages folder; the other region
			// classes follow the same pattern.
			battleBgUrl = "BattleStages/stage_cape_fjord";
		}
	}
	
	
	public class ElnidoMountains : Region {
		public ElnidoMountains() : base() {
			name = "El Nido Mountains";
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA  || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "Thousands of trainers aim to come here following a rumor of an exquisite treasure being buried somewhere on this floating mountain. Many people went, few came back; all empty handed. ";
			} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "Legend has it that somewhere in this floating mountain range is a hoard of treasure. But beware as no one knows what else lurks within.";
			} else {
				description = "Legend has it that somewhere in this floating mountain range is a hoard of treasure. But beware as no one knows what else lurks within.";
			}	
			
			iconName = "mountains";
			battleBg = "stage_el_nido";
			battleBgUrl = "BattleStages/stage_el_nido";
		}
	}
	
	public class EmpyreanHalls : Region {
		public EmpyreanHalls() : base() {
			name = "Empyrean Halls";
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA  || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "These halls echo parts of a prophecy through its ancient structure. Storage of vast knowledge and morbid secrets, this served as a temple to a lost cult; this is where holy creatures were first seen.";
			} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "A long-abandoned temple that used to store vast amounts of knowledge and secrets. Somewhere in these halls roam holy Animonsters.";
			} else {
				description = "A long-abandoned temple that used to store vast amounts of knowledge and secrets. Somewhere in these halls roam holy Critters.";
			}	
			iconName = "halls";
			battleBg = "stage_empyrian_halls";
			battleBgUrl = "BattleStages/stage_empyrian_halls";
		}
	}
	
	public class EnigmaticSpring : Region {
		public EnigmaticSpring() : base() {
			name = "Enigmatic Spring";
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA  || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "As breathtaking as the landscapes, mysterious are the sources of the ever-flowing water that can be seen here. Springs of varying temperatures are frequented by trainers and creatures for relaxation.";
			} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "The ever-flowing water comes from mysterious sources. The hot and cold springs invite both trainers and wild Animonsters to relax.";
			} else {
				description = "The ever-flowing water comes from mysterious sources. The hot and cold springs invite both trainers and wild Critters to relax.";
			}
			iconName = "spring";
			battleBg = "stage_enigmatic_springs";
			battleBgUrl = "BattleStages/stage_enigmatic_springs";
		}
	}
	
	public class LakeRivienne : Region {
		public LakeRivienne() : base() {
			name = "Lake Rivienne";
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA  || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "This serene watering hole has many origins. The most prominent one is that Rivienne was a beautiful creature who can also speak, gave up its life and power to continuously purify the water here.";
			} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "The lake takes its name from the beautiful Animonster, Rivienne. Rivienne gave up its life and power to continuously purify the water.";
			} else {
				description = "The lake takes its name from the beautiful Critter, Rivienne. Rivienne gave up its life and power to continuously purify the water.";
			}
			iconName = "lake";
			battleBg = "stage_lake_rivienne";
			battleBgUrl = "BattleStages/stage_lake_rivienne";
		}
	}
	
	public class MountMordun : Region {
		public MountMordun() : base() {
			name = "Mount Mordun";
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA  || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "The ill-tempered volcano Mt. Mordun is notorious for its periodical eruptions. Though abundant in rare gems and ores, no man can stay long enough to withstand the heat and lava it emits.";
			} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "Mt. Mordun is a raging volcano. Though abundant in rare gems and ore, few can stay long enough to withstand its heat and fury.";
			} else {
				description = "Mt. Mordun is a raging volcano. Though abundant in rare gems and ore, few can stay long enough to withstand its heat and fury.";
			}			
			iconName = "mordun";
			battleBg = "stage_mount_mordun";
			battleBgUrl = "BattleStages/stage_mount_mordun";
		}
	}
	
	public class MushroomForest : Region {
		public MushroomForest() : base() {
			name = "Mushroom Forest";
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA  || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "A forest so beautiful and lush where many different mushrooms sprout. Medicinal, poisonous, tiny, gigantic, sweet, bitter; it is said that every kind of mushroom can be found here. ";
			} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "Mushrooms are plentiful in this forest. While enchanting, these mushrooms can be tiny or large, sweet or bitter, and heal or poison.";
			} else {
				description = "Mushrooms are plentiful in this forest. While enchanting, these mushrooms can be tiny or large, sweet or bitter, and heal or poison.";
			}			
			iconName = "mushroom";
			battleBg = "stage_mushroom_forest";
			battleBgUrl = "BattleStages/stage_mushroom_forest";
		}
	}
	
	public class TavonRuins : Region {
		public TavonRuins() : base() {
			name = "Tavon Ruins";
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA  || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO) {
				description = "Forsaken Oasis, one of the few other names people call this deserted place, used to be a place of high commerce. Nanuk, God of Greed, himself made transactions with mortals here at times.";
			} else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				description = "The Ruins used to be a sacred spot where holy pacts between gods and humans were forged.";
			} else {
				description = "The Ruins used to be a sacred spot where holy pacts between gods and humans were forged.";
			}
			iconName = "tavon";
			battleBg = "stage_tavon_ruins";
			battleBgUrl = "BattleStages/stage_tavon_ruins";
		}
	}
}
