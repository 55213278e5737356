/*
 * Fills a critter profile window from one ICritter and manages the window's taps and popups while
 * it is open. init must run first: it picks the old or the new panel layout from
 * Networking.CorporateSettings, writes every label and bar, and builds the description texts. It
 * then starts the critter model load, either at once from Resources or through the asset bundle
 * manager's event, and ends in OnInstantiatedCritterGO. Later handlers switch tabs, show stat
 * descriptions and hold-to-view skill panels. They also close the window or raise the remove
 * request through strange signals.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.impl;

namespace zalsario
{
		public class CritterProfileView : View
		{
		public GameObject goExpParent;
		public GameObject goHPParent;
		/// <summary>
		/// Model instance made by init for the shown critter; CloseButton destroys it. It stays
		/// null until the load finishes.
		/// </summary>
		UnityEngine.GameObject critterGO;
		//infor display
		public UISprite mood;
		public UISprite maturity;
		public UISprite element;
		public UISprite critterRarity;
		/// <summary>
		/// Copied from the critter in init; nothing else in this class reads it.
		/// </summary>
		public int critterId;
		public UIGrid rarityGrid;

		//tabs
		public UILabel critterName;
		/// <summary>
		/// Bare critter name without the level suffix, kept so OnClickRemove can send it after the
		/// label text has changed.
		/// </summary>
		public string actualCritterName;
		public UILabel critterDesc;
		//critter display
		public UIAtlas critterAtlas;
		public UISprite critterPic;
		public UISprite[] critterSkills;
		public UISprite[] critterSkillsDesc;
		//attributes
		public UILabel vit;
		public UILabel str;
		public UILabel intel;
		public UILabel agi;

		public UIProgressBar vitProgressBar;
		public UIProgressBar strProgressBar;
		public UIProgressBar intProgressBar;
		public UIProgressBar agiProgressBar;
		public UIProgressBar juvenileProgressBar;
			
		public UILabel hpLbl;
		public UIProgressBar hpProgressBar;

		public UILabel expLbl; 
		public UIProgressBar expProgressBar;


		public Transform critterParent;

		public ICritter tempICritter;
		public UILabel[] skills;
		public UIProgressBar hungerProgressBar;
		public UILabel hunger;
		public UIProgressBar stressProgressBar;
		public UILabel stress;
		public GameObject descriptionsGO;
		/// <summary>
		/// Fourteen tooltip texts for the old layout, filled in init and picked by index in
		/// ShowDescription.
		/// </summary>
		string[] descriptions;
		public GameObject elementGO;

		/// <summary>
		/// Press flags for the three skill slots. At most one is true at a time, so only one skill
		/// description panel opens per press.
		/// </summary>
		bool skillPressed1;
		bool skillPressed2;
		bool skillPressed3;

		//newui
		public GameObject critterStats;
		public GameObject critterAttri;
		public GameObject[] tabs;
		public UISprite[] tabsSprite;
		public UILabel arm;
		public UILabel pro;
		public UILabel crt;
		public UILabel eva;
		public UILabel res;
		public UIProgressBar armProgressBar;
		public UIProgressBar proProgressBar;
		public UIProgressBar crtProgressBar;
		public UIProgressBar evaProgressBar;
		public UIProgressBar resProgressBar; 
		/// <summary>
		/// True from init until the model is placed, so CloseButton ignores taps while a load is
		/// pending.
		/// </summary>
		bool isCritterBeingLoaded;



		/// <summary>
		/// Raised by CloseButton after the model is destroyed.
		/// </summary>
		internal Signal closeSignal = new Signal ();
		/// <summary>
		/// Raised once the model exists, so a loading indicator can be removed.
		/// </summary>
		internal Signal unloadPreloaderSignal = new Signal ();

		[Inject] public IAssetBundleManager assetBundleManager { get; set; }
		/// <summary>
		/// Not injected: init builds a default CritterSkillLookup when nothing has assigned one.
		/// </summary>
		public ICritterSkillLookup skillLookup { get; set; }
		/// <summary>
		/// Carries the critter's bare name when the remove button is tapped.
		/// </summary>
		internal Signal<string> removeCritter = new Signal<string>();

		public GameObject oldUI;
		public GameObject newUI;

		public UILabel newHPLbl;
		public UILabel newATKLbl;
		public UILabel newSPDLbl;
		public UILabel newDEFLbl;
		public UILabel newPROTLbl;
		public UILabel newATKRedLbl;
		public UILabel newSPDRedLbl;

		public UIProgressBar newCritProgBar;
		public UIProgressBar newResProgBar;
		public UIProgressBar newMatProgBar;
		public UILabel newCritLbl;
		public UILabel newResLbl;
		public UILabel newMatLbl;
		public UIProgressBar newStressProgBar;
		public UIProgressBar newHungerProgBar;

		public GameObject goMaturityBGParent;
		public GameObject goMaturityFillParent;

		public GameObject removeCritterButton;
		public GameObject goNewElementCycle;

		/// <summary>
		/// Builds the whole profile from the critter. caller must not be null, because
		/// caller.Equals runs at the end. The arrays tabs, critterSkills, critterSkillsDesc and
		/// skills must be long enough for the indexes used below. Under the two new-layout
		/// settings, both the new and the old widget sets get values, but only newUI stays visible.
		/// </summary>
		internal void init(ICritter critter, string caller)
		{

			// Panel choice: the two settings named here show newUI and hide oldUI. Every other
			// setting does the reverse.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{

				NGUITools.SetActive(this.oldUI, false);
				NGUITools.SetActive(this.newUI, true);
			}
			else 
			{
				NGUITools.SetActive(this.oldUI, true);
				NGUITools.SetActive(this.newUI, false);
			}

			// New-layout values. The reduced attack and speed come from the critter's own reduced
			// getters. The gap between full and reduced values is shown as a red suffix.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				this.newHPLbl.text = critter.GetHitPoints().ToString();

				int str = critter.GetStr();
				int reducedStr = critter.GetReducedStr();

				int agi = critter.GetAgi();
				int reducedAgi = critter.GetReducedAgi();

				// Example: str 40 and reducedStr 32 give diffStr 8, and the label reads 40
				// followed by a red (-8). With no gap, only the plain value is shown.
				int diffStr = Mathf.Abs(str - reducedStr);
				int diffAgi = Mathf.Abs(agi - reducedAgi);

				if(diffStr > 0)
					this.newATKLbl.text = "[6A4A35FF]" + str.ToString() + "[-][DD1616FF] (-" + diffStr.ToString() +")[-]";
				else 
					this.newATKLbl.text = "[6A4A35FF]" + str.ToString() + "[-]";
					
				if(diffAgi > 0)
					this.newSPDLbl.text = "[6A4A35FF]" + agi.ToString() + "[-][DD1616FF] (-" + diffAgi.ToString() + ")[-]";
				else 
					this.newSPDLbl.text = "[6A4A35FF]" + agi.ToString() + "[-]";
				
				this.newDEFLbl.text = critter.GetArmor().ToString();
				this.newPROTLbl.text = critter.GetProtection().ToString();
				this.newATKRedLbl.text = Mathf.Abs(str - reducedStr).ToString();
				this.newSPDRedLbl.text = Mathf.Abs(agi - reducedAgi).ToString();

				// Critical chance and resistance are treated as 0 to 100 values, so dividing by
				// 100 turns them into the bar's 0 to 1 fill.
				this.newCritProgBar.value = critter.GetCriticalChance() / 100.0f;
				this.newResProgBar.value = critter.GetResistance() / 100.0f;
				// Maturity fill is adult points over the critter's maximum. For example, 30 of 120
				// gives 0.25.
				this.newMatProgBar.value = (float)critter.GetAdultPoints() / (float)critter.stats.maxAdultPoints;
					this.newCritLbl.text = critter.GetCriticalChance().ToString()+ "/100";
					this.newResLbl.text = critter.GetResistance().ToString()+ "/100";
					this.newMatLbl.text = critter.GetAdultPoints().ToString() + "/" + critter.stats.maxAdultPoints.ToString();
				// Stress and hunger are inverted into happiness and fullness. A stress of 20 gives
				// abs(20 - 100) / 100 = 0.8.
				this.newStressProgBar.value = Mathf.Abs(critter.GetStress() - 100) / 100.0f;
				this.newHungerProgBar.value = Mathf.Abs(critter.GetHunger() - 100) / 100.0f;

				// Rebuilt on every init and keyed by the tapped collider's GameObject name;
				// ShowDescription looks texts up here. Stress and hunger texts embed the inverted
				// value at build time.
				this.descriptionDic = new Dictionary<string, string>();
				this.descriptionDic.Add("hp", "Hitpoints. The Creature will be knocked \nunconscious if this reaches zero in battle.");
				this.descriptionDic.Add("atk", "Increases the Creature's damage.");
				this.descriptionDic.Add("spd", "Reduces the cooldown of special \nattacks and support skills.");
				this.descriptionDic.Add("pdef", "Reduces damage from physical attacks.");
				this.descriptionDic.Add("mdef", "Reduces damage from magical attacks.");
				this.descriptionDic.Add("crit", "Chance of dealing critical damage.");
				this.descriptionDic.Add("resist", "Chance of resisting status effects.");
				this.descriptionDic.Add("adult", "A Creature that has reached its full maturity \nwill no longer gain stats from training.");
				this.descriptionDic.Add("stress", "" + Mathf.Abs(critter.GetStress() - 100) + "/100." + " Lower Happiness reduces the Creature's Attack \n and Speed as well as related training gains.");
				this.descriptionDic.Add("hunger", "" + Mathf.Abs(critter.GetHunger() - 100) + "/100." + " Lower Fullness reduces the Creature's P.Defense \n and M.Defense as well as related training gains.");

				// The texts are written with the generic word Creature. The first setting group
				// keeps them as they are, one other setting rewrites the word to its own term, and
				// all remaining settings rewrite it to Critter.
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				{
				}
				else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					// Iterates over a copy, because writing to descriptionDic while enumerating
					// its own Keys would throw.
					Dictionary<string, string> temp = new Dictionary<string, string>(this.descriptionDic);
					foreach(string s in temp.Keys)
					{
						this.descriptionDic[s] = temp[s].Replace("A Creature", "An Animonster")
													.Replace("Creature", "Animonster")
													.Replace("Creature", "Animonster");
					}
				}
				else 
				{
					Dictionary<string, string> temp = new Dictionary<string, string>(this.descriptionDic);
					foreach(string s in temp.Keys)
					{
						this.descriptionDic[s] = temp[s].Replace("A Creature", "A Critter")
													.Replace("Creature", "Critter")
													.Replace("Creature", "Critter");
					}
				}
					this.newMatProgBar.gameObject.SetActive(true);

			}
			isCritterBeingLoaded = true;

			// Old-layout tooltips. Indexes 0 to 2 and 7 to 8 use wording per setting. Indexes 3 to
			// 6 carry NGUI color and italic markup, and 9 to 13 are shared by all settings.
			descriptions  = new string[14];
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				descriptions[0] = "Experience needed by the creature to level up.";
			}
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				descriptions[0] = "Experience needed by the Animonster to level up.";
			}
			else
			{
				descriptions[0] = "Experience needed by the critter to level up.";
			}

			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				descriptions[1] = "Shows how much damage your creature can take.";
			}
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				descriptions[1] = "Shows how much damage your Animonster can take.";
			}
			else
			{
				descriptions[1] = "Shows how much damage your critter can take.";
			}

			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				descriptions[2] = "This meter fills up as you train your creature.\nThe creature will no longer gain stat points \nonce the meter is full.";
			}
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				descriptions[2] = "This meter fills up as you train your Animonster.\nThe Animonster will no longer gain stat points \nonce the meter is full.";
			}
			else
			{
				descriptions[2] = "This meter fills up as you train your critter.\nThe critter will no longer gain stat points \nonce the meter is full.";
			}

			descriptions[3] = "[4F9A23]Vitality[-] [000000]affects your[-] [4F9A23][i]maximum health[/i].[-]";
			descriptions[4] = "[A62A22]Strength[-] [000000]affects your[-] [A62A22][i]physical damage[/i].[-]";
			descriptions[5] = "[3D93B7]Intelligence[-] [000000]affects your[-] [3D93B7][i]magical damage[/i].[-]";
			descriptions[6] = "[585CBD]Agility[-] [000000]affects your[-] [585CBD][i]attack speed[/i].[-]";

			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				descriptions[7] = "Hungry creatures are prone to illnesses.";
			}
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				descriptions[7] = "Hungry Animonsters are prone to illnesses.";
			}
			else
			{
				descriptions[7] = "Hungry critters are prone to illnesses.";
			}

			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				descriptions[8] = "The higher the stress, the faster your creature will mature.";
			}
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				descriptions[8] = "The higher the stress, the faster your Animonster will mature.";
			}
			else 
			{
				descriptions[8] = "The higher the stress, the faster your critter will mature.";
			}

			// The new layout has no experience row. The HP row moves up to local y 104 to take its
			// place.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				goExpParent.SetActive(false);
				Vector3 temp = this.goHPParent.transform.localPosition;
				temp.y = 104;
				this.goHPParent.transform.localPosition = temp;
			}

			descriptions[9] = "Each point reduces Physical damage by 1%.";
			descriptions[10] = "Each point reduces Magical damage by 1%.";
			descriptions[11] = "Each point increases the chance to \ndeal Critical Damage by 1%.";
			descriptions[12] = "Each point increases the chance of \ncompletely evading an attack by 1%.";
			descriptions[13] = "Each point increases the chance of \ncompletely resisting a Status Effect by 1%.";

			// Clears any press state left from an earlier display, so the first skill press works.
			skillPressed1 = false;
			skillPressed2 = false;
			skillPressed3 = false;
			if(skillLookup == null)
			{
				skillLookup = new CritterSkillLookup();
			}

			// Starts on the first tab. Its collider is turned off so the active tab cannot be
			// tapped again; OnTapAttri and OnTapStats swap this.
			FocusTab(tabs[0]);
			UnfocusTab(tabs[1]);
			tabs[0].GetComponent<BoxCollider>().enabled = false;
			// Old-layout bars. The four base attributes are scaled against 255 and the derived
			// stats against 100. For example, vitality 51 fills 0.2 of its bar.
			float Vit = critter.GetVit();
			this.vitProgressBar.value = Vit / 255.0f;

			float Str = critter.GetStr();
			this.strProgressBar.value = Str / 255.0f;

			float Int = critter.GetIntel();
			this.intProgressBar.value = Int / 255.0f;

			float Agi = critter.GetAgi();
			this.agiProgressBar.value = Agi / 255.0f;

			float Arm = critter.GetArmor();
			this.armProgressBar.value = Arm / 100.0f;

			float Pro = critter.GetProtection();
			this.proProgressBar.value = Pro / 100.0f;

			float Crt = critter.GetCriticalChance();
			this.crtProgressBar.value = Crt / 100.0f;

			float Eva = critter.GetEvasion();
			this.evaProgressBar.value = Eva / 100.0f;

			float Res = critter.GetResistance();
			this.resProgressBar.value = Res / 100.0f;

			float adult = critter.GetAdultPoints();
			Debug.Log ("ADULT POINTS!: " + adult);
			// Juvenile bar drains as adult points grow, with 120 as the full range. For example,
			// 30 adult points give (120 - 30) / 120 = 0.75.
			juvenileProgressBar.value = (120 - (adult)) / 120.0f;

			// Static type data for the critter: description, star rating, skills, element and
			// model path.
			ICritterTypeLookup critterTypeLookup = CritterLookup.CritterReference (critter.type);
			Debug.Log (critter.name);
			this.actualCritterName = critter.name;
			this.critterId = critter.id;
			// The new layout shows the bare name. Other settings append the level computed from
			// type and experience.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				this.critterName.text = critter.name;
			}
			else 
			{
				this.critterName.text = critter.name +  " Lvl. " + CritterSkillLookup.GetCritterLevel (critter.type, critter.experience);
			}
			this.vit.text = critter.GetVit().ToString();
			this.str.text = critter.GetStr().ToString();
			this.intel.text = critter.GetIntel().ToString();
			this.agi.text = critter.GetAgi().ToString();
			this.arm.text = critter.GetArmor().ToString();
			this.pro.text = critter.GetProtection().ToString();
			this.crt.text = critter.GetCriticalChance().ToString();
			this.eva.text = critter.GetEvasion().ToString();
			this.res.text = critter.GetResistance().ToString();
			this.critterDesc.text = critterTypeLookup.description;

			// Lights as many rarity stars as the type's rating.
			ProcessStarsRanking (critterTypeLookup.typeStarRating);

			this.hpLbl.text = critter.GetHitPoints().ToString() + "/" + critter.GetHitPoints().ToString();
			Debug.Log("HITPOINTS" + critter.GetHitPoints());
			// The label shows current and maximum from the same getter, so the bar is set from one
			// value divided by itself.
			this.hpProgressBar.value = critter.GetHitPoints() / critter.GetHitPoints();

			string critterType = critter.type;
			// The skill level is zero-based, so one is added to get the number of unlocked slots.
			// Level 1 shows slots 0 and 1, and each of them gets its icon and description panel
			// set up.
			int currentSkillLevel = skillLookup.GetSkillLevel (critterType, critter.experience) + 1;
			Debug.Log ("currentSkillLevel " + currentSkillLevel);
			for (int i = 0; i < currentSkillLevel; i++) //show skill level to allow allocation of skill points
			{
				Debug.Log ("SHOW SKILL");
				NGUITools.SetActive (critterSkills [i].gameObject, true);
				critterSkills [i].spriteName = skillLookup.GetSkillIconName (critterType) [i];
				CritterSkillDescUI critterSkillDescUI = critterSkillsDesc [i].GetComponent<CritterSkillDescUI> ();
				critterSkillDescUI.Init (critterTypeLookup.skills [i].skillName, critterTypeLookup.skills [i].description, critterTypeLookup.skills [i].urlSkillIcon, critterTypeLookup.skills [i]);
			}
			// Writes the same number of skill names into the skill labels.
			SetSkillDisplay (critterTypeLookup, currentSkillLevel);

			SetCritterExpBarAndLabel(critterType, critter.experience);

			// Neutral and any unlisted element fall back to the earth icon.
			switch(critterTypeLookup.element) 
			{
				case(ELEMENT.EARTH):
					element.spriteName = "elmt_earth";
					break;
				case(ELEMENT.FIRE):
					element.spriteName = "elmt_fire";
					break;
				case(ELEMENT.HOLY):
					element.spriteName = "elmt_holy";
					break;
				case(ELEMENT.NEUTRAL):
					element.spriteName = "elmt_earth";
					break;
				case(ELEMENT.WATER):
					element.spriteName = "elmt_water";
					break;
				case(ELEMENT.WIND):
					element.spriteName = "elmt_wind";
					break;
				default:
					element.spriteName = "elmt_earth";
					break;	
			}

			// Maturity comes back as a string; any value other than the three listed shows the
			// juvenile icon.
			switch (critter.GetMaturity ()) {
			case "juvenile":
				maturity.spriteName = "lstage_01";
				break;
			case "adult":
				maturity.spriteName = "lstage_02";
				break;
			case "elderly":
				maturity.spriteName = "lstage_03";
				break;
			default:
				maturity.spriteName = "lstage_01";
				break;

			}

			hungerProgressBar.value = critter.GetHunger() / 100.0f;
			hunger.text = critter.GetHunger() + "/" + 100;
			stressProgressBar.value = critter.GetStress() / 100.0f;
			stress.text = critter.GetStress() + "/" + 100; 
		
		
			//Render critter
			CritterAnimationPositioningAndScaling(critter.type);
			// Asset bundle path: the handler is attached before the load request, so the loaded
			// event cannot be missed. The handler detaches itself when it runs. The Resources path
			// builds the model at once.
			if (AssetBundleManager.useAssetBundles) {
				this.assetBundleManager.OnAssetBundleAssetLoaded += this.HandleOnAssetBundleAssetLoaded;
				this.assetBundleManager.LoadAssetBundleCritter (critterTypeLookup, this);
			} else {
				this.critterGO = GameObject.Instantiate (Resources.Load (critterTypeLookup.urlGameObject)) as GameObject;
				this.OnInstantiatedCritterGO ();
			}





			///force layer to UI since AssetBundle Loaded enemies use character, which in turn was put to UI.
			/////change layer of InputTrigger
			Utilities.SetGOLayerRecursively(this.transform, LayerMask.NameToLayer("UI"));

			// Bestiary view hides the stress, hunger and maturity groups and the remove button. It
			// walks up parents because those groups sit above the bars themselves.
			if(caller.Equals("bestiary"))
			{
				Debug.Log("configuring profile view for bestiary");
				NGUITools.SetActive(newStressProgBar.transform.parent.gameObject, false);
				NGUITools.SetActive(newHungerProgBar.transform.parent.gameObject, false);
				NGUITools.SetActive(goMaturityBGParent.transform.parent.parent.gameObject, false);
				NGUITools.SetActive(removeCritterButton, false);

			}


		}


		/// <summary>
		/// Reacts to the manager's asset-loaded event. Unity's overloaded equality makes this ==
		/// null true once the view is destroyed, so a late event after closing is ignored. Null
		/// event data throws instead of leaving an empty model slot.
		/// </summary>
		internal void HandleOnAssetBundleAssetLoaded(object sender, AssetBundleGOEventArgs abgea)

		{
			if(this == null)
				return;
			this.assetBundleManager.OnAssetBundleAssetLoaded -= this.HandleOnAssetBundleAssetLoaded;
			if(abgea != null)
			{
			this.critterGO = GameObject.Instantiate (abgea.GO) as GameObject;
			this.OnInstantiatedCritterGO();
			}
			else
			{
			throw new UnityException("training: can't load critter display");
			}	
		}

		/// <summary>
		/// Places the new model under critterParent at its local origin and unit scale. It moves
		/// the model onto the player layer with sprite order 10, signals that the preloader can go,
		/// and ends the loading state. Both load paths end here.
		/// </summary>
		private void OnInstantiatedCritterGO ()
		{
		    this.critterGO.transform.parent = this.critterParent;
		    this.critterGO.transform.localPosition = Vector3.zero;
		    this.critterGO.transform.localScale = Vector3.one;


		    Utilities.ChangeLayersRecursively (this.critterGO, "player");
		    Utilities.ChangeSpriteOrderInLayerRecursively (this.critterGO, 10);
		    // Only the first direct child named ground_shad gets order 10 set again. Deeper
		    // children are not searched.
		    foreach (Transform child in critterGO.transform)
		    {
				if (child.name.Equals ("ground_shad")) {
					child.GetComponent<SpriteRenderer> ().sortingOrder = 10;
					break;
				}
		    }

		    if (this.critterGO) 
			{
				this.unloadPreloaderSignal.Dispatch ();
			}

		    this.isCritterBeingLoaded = false;
		}

		/// <summary>
		/// Shows experience within the current level only. For example, a level spanning 500 to 800
		/// with 650 experience reads 150/300 at half fill. When a level's minimum equals its
		/// maximum, the previous level's minimum is used, so the span is not zero.
		/// </summary>
		void SetCritterExpBarAndLabel(string critterType, float currentExperience)
		{
			ICritterSkillLookup critterSkillLookup = new CritterSkillLookup ();
			int currentCritterLevel = CritterLookup.GetCritterLevel (critterType, currentExperience);
			float minExpAtLevel = critterSkillLookup.GetMinExpAtLevel(critterType, currentCritterLevel);
			float maxExpAtLevel = critterSkillLookup.GetMaxExpAtLevel(critterType, currentCritterLevel);
			if(minExpAtLevel == maxExpAtLevel)
			{
				minExpAtLevel = critterSkillLookup.GetMinExpAtLevel(critterType, currentCritterLevel - 1);
			}

			expLbl.text = ((int)(currentExperience - minExpAtLevel)).ToString() + "/" + ((int)(maxExpAtLevel - minExpAtLevel)).ToString();
			expProgressBar.value = (currentExperience - minExpAtLevel) / (maxExpAtLevel - minExpAtLevel);
			expProgressBar.ForceUpdate ();
		}


		/// <summary>
		/// Taps are ignored until the model is placed, which keeps a pending load from finishing
		/// into a closed window. Unused assets are unloaded after the model is destroyed.
		/// </summary>
		public void CloseButton()
		{
			if (this.isCritterBeingLoaded)
			{
				return;
			}
			Destroy (this.critterGO);
			this.closeSignal.Dispatch ();
			Resources.UnloadUnusedAssets ();
		}
			
		/// <summary>
		/// Only the one listed type moves the model holder down to local y -80. Other types leave
		/// the holder where it already is, including after an earlier move.
		/// </summary>
		public void CritterAnimationPositioningAndScaling(string critterType)
			{
				switch (critterType) 
				{
					case "GHAST_WIND":
					this.critterParent.localPosition = new Vector3 (critterParent.localPosition.x, -80, critterParent.localPosition.z);
					break;
					default:
					break;
				}
			}

			void OnGUI()
				{
				}

			/// <summary>
			/// Press handlers open a skill's description only when no skill is held. Release
			/// handlers always clear their own flag and hide their panel.
			/// </summary>
			public void ClickCritterSkillBasicPress()
				{
					if (!skillPressed2 && !skillPressed1 && !skillPressed3) 
						{
							skillPressed1 = true;
							NGUITools.SetActive (critterSkillsDesc [0].gameObject, true);
						}
			}

			public void ClickCritterSkillBasicRelease()
				{
					skillPressed1 = false;
					NGUITools.SetActive (critterSkillsDesc [0].gameObject, false);
				}

			public void ClickCritterSkillSecondaryPress()
				{
					if (!skillPressed2 && !skillPressed1 && !skillPressed3) 
						{
							skillPressed2 = true;
							NGUITools.SetActive (critterSkillsDesc [1].gameObject, true);
						}
			}

			public void ClickCritterSkillSecondaryRelease()
				{
					skillPressed2 = false;
					NGUITools.SetActive (critterSkillsDesc [1].gameObject, false);
				}

			public void ClickCritterSkillSupportPress()
				{
					if (!skillPressed2 && !skillPressed1 && !skillPressed3) 
						{
							skillPressed3 = true;
							NGUITools.SetActive (critterSkillsDesc [2].gameObject, true);
						}

			}

			public void ClickCritterSkillSupportRelease()
				{
					skillPressed3 = false;
					NGUITools.SetActive (critterSkillsDesc [2].gameObject, false);
				}

			public void OnClickActive()
				{
					Debug.Log("ACTIVE");
				}

			/// <summary>
			/// Sends the bare name kept by init; the label may carry a level suffix.
			/// </summary>
			public void OnClickRemove()
				{
					Debug.Log("REMOVE");
					removeCritter.Dispatch(actualCritterName);
				}

			/// <summary>
			/// Tints the first starCount sprites under the grid white and leaves the rest as they
			/// are. The grid needs at least starCount sprites.
			/// </summary>
			private void ProcessStarsRanking(int starCount)
				{
					
					UISprite[] critterRaritySprites = rarityGrid.GetComponentsInChildren<UISprite> ();
					for (int i = 0; i < starCount; i++)
						{
							critterRaritySprites [i].color = Color.white;
						}
				}
			private void SetSkillDisplay(ICritterTypeLookup critterTypeLookup, int skillCount)
				{
					for (int i = 0; i < skillCount; i++) 
						{
							skills[i].text = critterTypeLookup.skills[i].skillName;
							Debug.Log("SKILL AVAILABLE: "  + skills[i].text);
						}
				}

			/// <summary>
			/// Deactivates only the direct children; the view's own GameObject stays active.
			/// </summary>
			public void HideWindow()
				{
				for(int i = 0; i < this.transform.childCount; i++)
					{
						this.transform.GetChild (i).gameObject.SetActive (false);
					}
				}
			
			/// <summary>
			/// The description is chosen by the name of the collider NGUI last hit. The label is
			/// set to black first; the old-layout attribute rows turn it white. In the new layout,
			/// TryGetValue replaces the empty start value, with null when the name is not a key.
			/// </summary>
			public void ShowDescription()
				{
					GameObject tappedGO = UICamera.lastHit.collider.gameObject;
					descriptionsGO.GetComponent<UILabel> ().color = Color.black;
					if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
					{
						string desc = string.Empty;
						this.descriptionDic.TryGetValue(tappedGO.name, out desc);
						// New-layout offsets from the tapped widget: crit, resist and adult go 200
						// right and 20 up. Stress and hunger go 350 right and 25 down, and the
						// rest go 40 up.
						if(tappedGO.name.Equals("crit") || tappedGO.name.Equals("resist") || tappedGO.name.Equals("adult"))
						{
							descriptionsGO.transform.localPosition = new Vector3 (tappedGO.transform.localPosition.x + 200, tappedGO.transform.localPosition.y + 20, this.transform.position.z);
						}
						else if(tappedGO.name.Equals("stress") || tappedGO.name.Equals("hunger"))
						{
							descriptionsGO.transform.localPosition = new Vector3 (tappedGO.transform.localPosition.x + 350, tappedGO.transform.localPosition.y - 25, this.transform.position.z);
						}
						else 
						{
							// The element icon opens its own panel instead of the text popup, so
							// the method returns before the label is shown.
							if(tappedGO.name.Equals("CritterElement"))
							{
								this.goNewElementCycle.SetActive(true);
								return;
							}
							else 
							{
							descriptionsGO.transform.localPosition = new Vector3 (tappedGO.transform.localPosition.x, tappedGO.transform.localPosition.y + 40, this.transform.position.z);
							}
						}
						descriptionsGO.GetComponent<UILabel> ().text = desc;
						descriptionsGO.SetActive (true);
					}
					else{
					// Old layout: each known name shows one entry of descriptions at a fixed or
					// relative spot. The element opens elementGO, and unknown names do nothing.
					switch(tappedGO.name)
					{
						case "experience":
							descriptionsGO.transform.localPosition = new Vector3 (230, tappedGO.transform.localPosition.y + 130, this.transform.position.z);
							descriptionsGO.GetComponent<UILabel> ().text = descriptions [0];
							descriptionsGO.SetActive (true);
							break;
						case "hitpoints":
							descriptionsGO.transform.localPosition = new Vector3 (230, tappedGO.transform.localPosition.y + 130, this.transform.position.z);
							descriptionsGO.GetComponent<UILabel> ().text = descriptions [1];
							descriptionsGO.SetActive (true);
							break;
						case "AdultPoints":
							descriptionsGO.transform.localPosition = new Vector3 (-14, 200, this.transform.position.z);
							descriptionsGO.GetComponent<UILabel> ().text = descriptions [2];
							descriptionsGO.SetActive (true);
							break;
						case "0-vitality":
							descriptionsGO.transform.localPosition = new Vector3 (230, tappedGO.transform.localPosition.y + 100, this.transform.position.z);
							descriptionsGO.GetComponent<UILabel> ().color = Color.white;
							descriptionsGO.GetComponent<UILabel> ().text = descriptions [3];
							descriptionsGO.SetActive (true);
							break;
						case "1-strength":
							descriptionsGO.transform.localPosition = new Vector3 (230, tappedGO.transform.localPosition.y + 100, this.transform.position.z);
							descriptionsGO.GetComponent<UILabel> ().color = Color.white;
							descriptionsGO.GetComponent<UILabel> ().text = descriptions [4];
							descriptionsGO.SetActive (true);
							break;
						case "2-intelligence":
							descriptionsGO.transform.localPosition = new Vector3 (230, tappedGO.transform.localPosition.y + 100, this.transform.position.z);
							descriptionsGO.GetComponent<UILabel> ().color = Color.white;
							descriptionsGO.GetComponent<UILabel> ().text = descriptions [5];
							descriptionsGO.SetActive (true);
							break;
						case "3-agility":
							descriptionsGO.transform.localPosition = new Vector3 (230, tappedGO.transform.localPosition.y + 100, this.transform.position.z);
							descriptionsGO.GetComponent<UILabel> ().color = Color.white;
							descriptionsGO.GetComponent<UILabel> ().text = descriptions [6];
							descriptionsGO.SetActive (true);
							break;
						case "hunger":
							descriptionsGO.transform.localPosition = new Vector3 (140, tappedGO.transform.localPosition.y - 11, this.transform.position.z);
							descriptionsGO.GetComponent<UILabel> ().color = Color.black;
							descriptionsGO.GetComponent<UILabel> ().text = descriptions [7];
							descriptionsGO.SetActive (true);
							break;
						case "stress":
							descriptionsGO.transform.localPosition = new Vector3 (230, tappedGO.transform.localPosition.y - 11, this.transform.position.z);
							descriptionsGO.GetComponent<UILabel> ().color = Color.black;
							descriptionsGO.GetComponent<UILabel> ().text = descriptions [8];
							descriptionsGO.SetActive (true);
							break;
						case "CritterElement":
							elementGO.SetActive (true);
							break;
						case "0-armor":
							descriptionsGO.transform.localPosition = new Vector3 (230, tappedGO.transform.localPosition.y + 100, this.transform.position.z);
							descriptionsGO.GetComponent<UILabel> ().color = Color.black;
							descriptionsGO.GetComponent<UILabel> ().text = descriptions [9];
							descriptionsGO.SetActive (true);
							break;
						case "1-protection":
							descriptionsGO.transform.localPosition = new Vector3 (230, tappedGO.transform.localPosition.y + 100, this.transform.position.z);
							descriptionsGO.GetComponent<UILabel> ().color = Color.black;
							descriptionsGO.GetComponent<UILabel> ().text = descriptions [10];
							descriptionsGO.SetActive (true);
							break;
						case "2-critChance":
							descriptionsGO.transform.localPosition = new Vector3 (230, tappedGO.transform.localPosition.y + 100, this.transform.position.z);
							descriptionsGO.GetComponent<UILabel> ().color = Color.black;
							descriptionsGO.GetComponent<UILabel> ().text = descriptions [11];
							descriptionsGO.SetActive (true);
							break;
						case "3-evasion":
							descriptionsGO.transform.localPosition = new Vector3 (230, tappedGO.transform.localPosition.y + 100, this.transform.position.z);
							descriptionsGO.GetComponent<UILabel> ().color = Color.black;
							descriptionsGO.GetComponent<UILabel> ().text = descriptions [12];
							descriptionsGO.SetActive (true);
							break;
						case "4-resistance":
							descriptionsGO.transform.localPosition = new Vector3 (230, tappedGO.transform.localPosition.y + 100, this.transform.position.z);
							descriptionsGO.GetComponent<UILabel> ().color = Color.black;
							descriptionsGO.GetComponent<UILabel> ().text = descriptions [13];
							descriptionsGO.SetActive (true);
							break;
						default:
						break;
					}
				}
			}
			/// <summary>
			/// Hides all three popups at once, so it works for every popup that ShowDescription can
			/// open.
			/// </summary>
			public void CloseDescription()
				{
					descriptionsGO.SetActive (false);
					this.elementGO.SetActive (false);
					this.goNewElementCycle.SetActive(false);
				}

			/// <summary>
			/// Swaps focus to the attributes tab. The tapped tab's collider is turned off and the
			/// other turned back on. The scale tween is reset before playing, so the opening
			/// animation runs again on each switch.
			/// </summary>
			public void OnTapAttri()
				{
					UnfocusTab(tabs[0]);
					FocusTab(tabs[1]);
					this.tabs [0].GetComponent<BoxCollider> ().enabled = true;
					this.tabs [1].GetComponent<BoxCollider> ().enabled = false;
					this.critterAttri.SetActive(true);
					critterAttri.GetComponent<TweenScale> ().ResetToBeginning();
					critterAttri.GetComponent<TweenScale> ().PlayForward ();
					this.critterStats.SetActive(false);
				}

			/// <summary>
			/// Mirror of OnTapAttri for the stats tab.
			/// </summary>
			public void OnTapStats()
				{
					FocusTab(tabs[0]);
					UnfocusTab(tabs[1]);
					this.tabs [1].GetComponent<BoxCollider> ().enabled = true;
					this.tabs [0].GetComponent<BoxCollider> ().enabled = false;
					this.critterAttri.SetActive(false);
					this.critterStats.SetActive(true);
					critterStats.GetComponent<TweenScale> ().ResetToBeginning ();
					critterStats.GetComponent<TweenScale> ().PlayForward ();
				}

				private void FocusTab(GameObject tab)
				{
					Utilities.ChangeSpriteColorRecursively(tab, Color.white);
				}

				private void UnfocusTab(GameObject tab)
				{
					Utilities.ChangeSpriteColorRecursively(tab, Color.gray);
				}
				
				/// <summary>
				/// Filled only by init under the two new-layout settings, and read by
				/// ShowDescription only under those same settings.
				/// </summary>
				public Dictionary<string, string> descriptionDic;
		}
}
