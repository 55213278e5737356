/*
 * Fills a critter profile panel from an ICritter and loads the critter's model beside it.
 * SetCritterDesc writes values into both an older and a newer set of NGUI labels and bars, and
 * CorporateSettings decides which set is visible. The model comes either from an asset bundle,
 * through an event handler, or from Resources. While it loads, a part-screen preloader is shown
 * and the static isCritterLoading flag is set; both clear one second after the model is parented,
 * and CloseCritterProfile will not close before then. ShowDescription, the tab handlers and the
 * skill press handlers respond to taps on the panel, and PVP mode keeps the attributes tab shown.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using strange.extensions.mediation.impl;
using zalsario;

namespace zalsario
{
	public class QuestCritterProfile : View
	{
		/// <summary>
		/// Not injected. SetCritterDesc creates a CritterSkillLookup the first time it finds this
		/// null, and then keeps reusing it.
		/// </summary>
		public ICritterSkillLookup skillLookup{ get; set; }
		
		[Inject] public IAssetBundleManager assetBundleManager{ get; set; }
		
		[Inject] public UnloadPreloaderSignal unloadPreloader{ get; set; }
		
		[Inject] public LoadPreloaderSignal loadPreloader{ get; set; }
		
		#region UI
		/* OLD UI STARTS HERE */
		
		public UILabel critterName;
		public UISprite critterEle;
		//atributes
		public UILabel vit;
		public UILabel str;
		public UILabel intel;
		public UILabel agi;
		public UILabel arm;
		public UILabel pro;
		public UILabel crt;
		public UILabel eva;
		public UILabel res;
		public UILabel hpLbl;
		public UILabel expLbl;
		public UISprite[] critterSkills;
		public UILabel[] skillslabel;
		public UISprite[] critterSkillsDesc;
		
		public UnityEngine.GameObject descriptionsGO;
		/// <summary>
		/// Old-UI tooltip texts that Start fills with 14 entries: 0 to 2 cover experience, hit
		/// points and maturity; 3 to 6 cover the four attributes; 7 and 8 cover hunger and stress;
		/// 9 to 13 cover the percentage stats. ShowDescription picks one by tapped object name.
		/// </summary>
		private string[] descriptions;
		
		//skill description trigger
		private bool skillPressed1;
		private bool skillPressed2;
		private bool skillPressed3;

		//new progress bars
		public UIProgressBar hpProgressBar;
		public UIProgressBar expProgressBar;
		public UIProgressBar armProgressBar;
		public UIProgressBar proProgressBar;
		public UIProgressBar crtProgressBar;
		public UIProgressBar evaProgressBar;
		public UIProgressBar resProgressBar;
		
		public UIProgressBar vitProgressBar;
		public UIProgressBar strProgressBar;
		public UIProgressBar intProgressBar;
		public UIProgressBar agiProgressBar;

		public UIProgressBar juvenileProgressBar;
		
		public UISprite maturity;
		
		public UISprite critterRarity;
		public UIGrid rarityGrid;

		public Transform critterParent;
		
		public ICritter tempICritter;
		
		public string actualCritterName;
		
		public UILabel critterDesc;
		
		public UnityEngine.GameObject critterStats;
		public UnityEngine.GameObject critterAttri;
		public UnityEngine.GameObject[] tabs;
		public UISprite[] tabsSprite;
		
		public UnityEngine.GameObject elementGO;
		
		public UIProgressBar hungerProgressBar;
		public UILabel hunger;
		
		public UIProgressBar stressProgressBar;
		public UILabel stress;

		/// <summary>
		/// The model instance currently shown under critterParent. SetCritterDesc destroys it
		/// before loading the next one, and OnDisable destroys it too.
		/// </summary>
		private UnityEngine.GameObject critterGO;

		/// <summary>
		/// Static, so it is shared by every profile instance. It is true from the start of
		/// SetCritterDesc until one second after the model has been parented.
		/// </summary>
		public static bool isCritterLoading;
		/* OLD UI ENDS HERE */

		/* NEW UI STARTS HERE */
		public UnityEngine.GameObject oldUI, newUI;
		public UILabel newHPLbl, newATKLbl, newSPDLbl, newDEFLbl, newPROTLbl, newATKRedLbl, newSPDRedLbl;
		public UIProgressBar newCritProgBar, newResProgBar, newMatProgBar;
		public UILabel newCritLbl,newResLbl,newMatLbl,	maturityTitleLbl;
		public UIProgressBar newStressProgBar, newHungerProgBar;
		
		public UnityEngine.GameObject goMaturityProgressBar;
		
		/// <summary>
		/// New UI - star image
		/// </summary>
		public UISprite[] stars;
		
		/// <summary>
		/// New UI -  parents of maturity progress bar BG and Fill
		/// </summary>
		public UnityEngine.GameObject goMaturityBGParent, goMaturityFillParent;
		
		/// <summary>
		/// For New UI - this is where the description is
		/// </summary>
		public Dictionary<string, string> descriptionDic;

		/// <summary>
		/// For New UI - element pop-up
		/// </summary>
		public UnityEngine.GameObject goNewElementCycle;
		
		/// <summary>
		/// For New UI - maturity progress bar
		/// </summary>
		private UISprite[] maturityBGSprites, maturityFillSprites;
		#endregion
		
		/// <summary>
		/// For critter selection in PVP
		/// </summary>
		private bool isPVP;
		
		/// <summary>
		/// Builds the old-UI tooltip texts. ShowDescription's old-UI branch indexes this array, so
		/// Start must have run before a tap reaches it.
		/// </summary>
		public void Start()
		{
			descriptions = new string[14];
			
			// Entries 0 to 2, 7 and 8 differ only in the creature noun, which is picked by
			// CorporateSettings. The LANTEVIA and LANTEVIA_DEMO settings share the same wording.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				descriptions[0] = "Experience needed by the creature to level up.";
			}
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				descriptions[0] = "Experience needed by the animonster to level up.";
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
				descriptions[1] = "Shows how much damage your animonster can take.";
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
				descriptions[2] = "This meter fills up as you train your animonster.\nThe creature will no longer gain stat points \nonce the meter is full.";
			}
			else
			{
				descriptions[2] = "This meter fills up as you train your critter.\nThe critter will no longer gain stat points \nonce the meter is full.";
			}
			
			// The bracketed hex codes and [-], [i] tags are NGUI label markup for color and
			// italics.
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
				descriptions[7] = "Hungry animonsters are prone to illnesses.";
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
				descriptions[8] = "The higher the stress, the faster your animonster will mature.";
			}
			else
			{
				descriptions[8] = "The higher the stress, the faster your critter will mature.";
			}
			
			descriptions[9] = "Each point reduces Physical damage by 1%.";
			descriptions[10] = "Each point reduces Magical damage by 1%.";
			descriptions[11] = "Each point increases the chance to \ndeal Critical Damage by 1%.";
			descriptions[12] = "Each point increases the chance of \ncompletely evading an attack by 1%.";
			descriptions[13] = "Each point increases the chance of \ncompletely resisting a Status Effect by 1%.";
		}

		/// <summary>
		/// Every call redraws the whole panel for a critter. It fills both UI sets, rebuilds
		/// descriptionDic, resets the panel to the stats tab, starts loading the model, and
		/// switches to the attributes tab when isInPVP is true.
		/// </summary>
		public void SetCritterDesc (ICritter critter, bool isInPVP = false)
		{
			// Only TELNOTIX and MIRIZO show the new UI. The labels of both sets are still written
			// below, whichever set is visible.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				NGUITools.SetActive(oldUI, false);
				NGUITools.SetActive(newUI, true);
			}
			else
			{
				NGUITools.SetActive(oldUI, true);
				NGUITools.SetActive(newUI, false);
			}
			//extra data /new UI
			newHPLbl.text = critter.GetHitPoints().ToString();
			
			// This is the gap between the full and the reduced stat, kept non-negative. For
			// example, Str 50 with reduced Str 42 gives 8.
			int diffATK = Mathf.Abs(critter.GetStr() - critter.GetReducedStr());
			int diffSPD = Mathf.Abs(critter.GetAgi() - critter.GetReducedAgi());
	
			// With a gap, the label reads "50 (-8)": the base value in brown, then the reduction
			// in red. With no gap, only the base value is shown.
			if(diffATK > 0){
				newATKLbl.text = "[6A4A35FF]"+critter.GetStr().ToString()+"[-]"+"[DD1616FF]" + " (-" + diffATK.ToString() +")"+"[-]"; 
			}else{
				newATKLbl.text = "[6A4A35FF]"+critter.GetStr().ToString()+"[-]"; 
			}
			if(diffSPD > 0){
				newSPDLbl.text = "[6A4A35FF]"+critter.GetAgi().ToString()+"[-]"+"[DD1616FF]" + " (-" + diffSPD.ToString() +")"+"[-]"; 
			}else{
				newSPDLbl.text = "[6A4A35FF]"+critter.GetAgi().ToString()+"[-]"; 
			}
			newDEFLbl.text = critter.GetArmor().ToString();
			newPROTLbl.text = critter.GetProtection().ToString();
			newATKRedLbl.text = Mathf.Abs(critter.GetStr() - critter.GetReducedStr()).ToString();
			newSPDRedLbl.text = Mathf.Abs(critter.GetAgi() - critter.GetReducedAgi()).ToString();
			
			// Critical chance and resistance count out of 100, so a value of 25 fills the bar to
			// 0.25.
			newCritProgBar.value = (critter.GetCriticalChance() / 100f);
			newResProgBar.value = (critter.GetResistance() / 100f);
			// Maturity fill is adult points over maxAdultPoints. For example, 30 of 120 gives
			// 0.25. The bar and its title are hidden further down when the maximum is not
			// positive.
			newMatProgBar.value = ((float)critter.GetAdultPoints() / (float)critter.stats.maxAdultPoints);
			
			newCritLbl.text = critter.GetCriticalChance().ToString() + "/100";
			newResLbl.text = critter.GetResistance().ToString() + "/100";
			newMatLbl.text = critter.GetAdultPoints().ToString() + "/" + critter.stats.maxAdultPoints.ToString();
			
			// The new UI inverts stress and hunger into happiness and fullness. For example,
			// stress 30 gives |30 − 100| / 100 = 0.7. The tooltips below use the same inverted
			// number.
			newStressProgBar.value = ((float)Mathf.Abs(critter.GetStress() - 100) / 100f);
			newHungerProgBar.value = ((float)Mathf.Abs(critter.GetHunger() - 100) / 100f);
			
			// A fresh dictionary is built on every call, so the Add calls never hit an existing
			// key. The stress and hunger texts include the current critter's values.
			descriptionDic = new Dictionary<string, string>();
			descriptionDic.Add("hp", "Hitpoints. The Creature will be knocked \n" + "unconscious if this reaches zero in battle.");
			descriptionDic.Add("atk", "Increases the Creature's damage.");
			descriptionDic.Add("spd", "Reduces the cooldown of special \n" + "attacks and support skills.");
			descriptionDic.Add("pdef", "Reduces damage from physical attacks.");
			descriptionDic.Add("mdef", "Reduces damage from magical attacks.");
			descriptionDic.Add("crit", "Chance of dealing critical damage.");
			descriptionDic.Add("resist", "Chance of resisting status effects.");
			descriptionDic.Add("adult", "A Creature that has reached its full maturity \n" + "will no longer gain stats from training.");
			descriptionDic.Add("stress", Mathf.Abs(critter.GetStress() - 100) + "/100. Lower Happiness reduces the Creature's Attack \n" + " and Speed as well as related training gains.");
			descriptionDic.Add("hunger", Mathf.Abs(critter.GetHunger() - 100) +"/100. Lower Fullness reduces the Creature's P.Defense and \n" + " M.Defense as well as related training gains.");
			
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				
			}
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				// The loop iterates over a copy because writing to a Dictionary while enumerating
				// its own Keys throws an InvalidOperationException.
				Dictionary<string, string> duplicate = new Dictionary<string, string>(descriptionDic);
				foreach(string key in duplicate.Keys)
				{
					this.descriptionDic[key] = duplicate[key].Replace("A Creature","An Animonster").
						Replace("Creature", "Animonster").Replace("Creature", "Animonster");;
				}
			}
			else
			{
				Dictionary<string, string> duplicate = new Dictionary<string, string>(descriptionDic);
				foreach(string key in duplicate.Keys)
				{
					this.descriptionDic[key] = duplicate[key].Replace("A Creature","A Critter").
						Replace("Creature", "Critter").Replace("Creature", "Critter");
				}
			}
			
			
			// When maxAdultPoints is zero or negative, the maturity bar and its title are hidden
			// instead of showing the ratio set above.
			if(critter.stats.maxAdultPoints <= 0)
			{
				this.goMaturityProgressBar.SetActive(false);
				this.maturityTitleLbl.gameObject.SetActive(false);
			}
			else
			{
				this.goMaturityProgressBar.SetActive(true);
				this.maturityTitleLbl.gameObject.SetActive(true);
			}
				
			this.goMaturityBGParent.SetActive (false);
			this.goMaturityFillParent.SetActive (false);
			isPVP = isInPVP;
			
			// The preloader stays up until CanCloseCritterProfile dispatches unloadPreloader after
			// the model appears.
			loadPreloader.Dispatch("noText", PRELOADER_TYPE.PART_SCREEN);
			
			// Removes the previous critter's model so that only one model sits under
			// critterParent.
			GameObject.Destroy(this.critterGO);
			
			isCritterLoading = true;
			
			// The panel opens on the stats tab. A focused tab has its collider disabled so it
			// cannot be tapped again, and the other tab stays tappable.
			this.tabs[0].GetComponent<BoxCollider>().enabled = false;
			this.tabs[1].GetComponent<BoxCollider>().enabled = true;
			
			this.critterAttri.SetActive(false);
			this.critterStats.SetActive(true);

			this.FocusTab(this.tabs[0]);
			this.UnfocusTab(this.tabs[1]);

			//name and level
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				critterName.text = critter.name;
			}
			else
			{
				critterName.text = critter.name + " Lvl. " + CritterSkillLookup.GetCritterLevel(critter.type, critter.experience);
			}
			
			// Type data shared by this critter's type: element, description, skills, star rating
			// and model location.
			ICritterTypeLookup temp = CritterLookup.CritterReference(critter.type);
			
			// Maps the element to an icon sprite. NEUTRAL and any unlisted element both fall back
			// to the earth icon.
			switch(temp.element)
			{
			case ELEMENT.EARTH:
				critterEle.spriteName = "elmt_earth";
				break;
			case ELEMENT.FIRE:
				critterEle.spriteName = "elmt_fire";
				break;
			case ELEMENT.HOLY:
				critterEle.spriteName = "elmt_holy";
				break;
			case ELEMENT.NEUTRAL:
				critterEle.spriteName = "elmt_earth";
				break;
			case ELEMENT.WATER:
				critterEle.spriteName = "elmt_water";
				break;
			case ELEMENT.WIND:
				critterEle.spriteName = "elmt_wind";
				break;
			default:
				critterEle.spriteName = "elmt_earth";
				break;
			}
			
			vit.text = critter.GetVit().ToString();
			str.text = critter.GetStr().ToString();
			intel.text = critter.GetIntel().ToString();
			agi.text = critter.GetAgi().ToString();
			arm.text = critter.GetArmor().ToString();
			pro.text = critter.GetProtection().ToString();
			crt.text = critter.GetCriticalChance().ToString();
			eva.text = critter.GetEvasion().ToString();
			res.text = critter.GetResistance().ToString();
			
			critterDesc.text = temp.description;
			
			//disable all sprites firstly. Enable only skill locked
			for(int i = 0;i<3;i++){
				NGUITools.SetActive(critterSkills[i].gameObject, false);
			}
			
			//skill lookup
			if(skillLookup == null)
			{
				skillLookup = new CritterSkillLookup();
			}
				
			//number of skills per critter 
			int count = skillLookup.GetSkillLevel(critter.type, critter.experience)+1;
			
			for(int i = 0; i < count; i++)
			{

				// Index i is used on critterSkills, the icon name array, critterSkillsDesc,
				// skillslabel and temp.skills. Each of them must hold at least count entries, or
				// indexing throws.
				NGUITools.SetActive(critterSkills[i].gameObject, true);
				critterSkills[i].spriteName = skillLookup.GetSkillIconName(critter.type)[i];
				CritterSkillDescUI description = critterSkillsDesc[i].GetComponent<CritterSkillDescUI>();
				skillslabel[i].text = temp.skills[i].skillName;
				description.Init(temp.skills[i].skillName, temp.skills[i].description,
				                 temp.skills[i].urlSkillIcon, temp.skills[i]);

			}

			// The experience label and bar measure progress within the current level's range, from
			// its minimum to its maximum experience.
			int level =  CritterLookup.GetCritterLevel(critter.type, critter.experience);
			
			float expAtLevelMin = skillLookup.GetMinExpAtLevel(critter.type,level);
			float expAtLevelMax = skillLookup.GetMaxExpAtLevel(critter.type,level);
		
			// For example, experience 1500 in a level spanning 1000 to 2000 reads "500/1000".
			expLbl.text = ((int)(critter.experience - expAtLevelMin)).ToString() + "/" + ((int)(expAtLevelMax - expAtLevelMin)).ToString();

			//for level 100 critters
			if(expAtLevelMin == expAtLevelMax) expAtLevelMin = skillLookup.GetMinExpAtLevel(critter.type,level-1);

			// Continuing the example above, (1500 − 1000) / (2000 − 1000) gives a bar value of
			// 0.5.
			expProgressBar.value = ((critter.experience - expAtLevelMin)/(expAtLevelMax - expAtLevelMin));
			
			float juvenilePoints = critter.GetAdultPoints();
			// This bar runs down from a fixed 120 points. For example, 30 adult points gives (120
			// − 30) / 120 = 0.75.
			juvenileProgressBar.value = ((120 - juvenilePoints)/120);

			float vitPerc = (float)critter.GetVit();
			// Vitality, strength, intelligence and agility are drawn against 255, so a value of 51
			// fills 0.2. The remaining stats below are drawn against 100.
			vitProgressBar.value = (vitPerc/(255f));

			float strPerc = (float)critter.GetStr();
			strProgressBar.value = (strPerc/(255f));

			float intelPerc = (float)critter.GetIntel();
			intProgressBar.value = (intelPerc/(255f));

			float agiPerc = (float)critter.GetAgi();
			agiProgressBar.value = (agiPerc/(255f));

			float armPerc = (float)critter.GetArmor();
			armProgressBar.value = (armPerc/(100f));

			float proPerc = (float)critter.GetProtection();
			proProgressBar.value = (proPerc/(100f));

			float crtPerc = (float)critter.GetCriticalChance();
			crtProgressBar.value = (crtPerc/(100f));

			float evaPerc = (float)critter.GetEvasion();
			evaProgressBar.value = (evaPerc/(100f));

			float resPerc = (float)critter.GetResistance();
			resProgressBar.value = (resPerc/(100f));
			
			hpLbl.text = critter.GetHitPoints().ToString() + "/" + critter.GetHitPoints().ToString();
			hpProgressBar.value = (critter.GetHitPoints() / critter.GetHitPoints());
			
			// Lights the first typeStarRating stars and darkens the rest.
			ProcessStarsRanking(temp.typeStarRating);

			// A null maturity shows the lstage_03 sprite. Any string other than the three known
			// ones shows the lstage_01 sprite.
			if(critter.GetMaturity() == null){
				maturity.spriteName = "lstage_03";		
			}else{
				switch(critter.GetMaturity()){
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
				
			}

			// The old UI shows raw hunger and stress over 100, without the inversion the new UI
			// applies.
			hungerProgressBar.value = critter.GetHunger()/100f;
			hunger.text = critter.GetHunger() + "/100";

			stressProgressBar.value = critter.GetStress()/100f;
			stress.text = critter.GetStress() + "/100";
				
			// Sets up model placement before loading begins, so the model is parented to an
			// already-adjusted critterParent.
			CritterAnimationPositioningAndScaling(critter.type);
			
				// The asset bundle path completes in HandleOnAssetBundleAssetLoaded. The Resources
				// path instantiates the model right away and finishes placing it in the same call.
				if(AssetBundleManager.useAssetBundles)
				{
					assetBundleManager.LoadAssetBundleCritter(temp, this);
					this.assetBundleManager.OnAssetBundleAssetLoaded += HandleOnAssetBundleAssetLoaded;
				}
				else
				{
					this.critterGO = Instantiate(Resources.Load(temp.urlGameObject)) as GameObject;				
					OnInstantiatedCritterGO();
				}
		
			// PVP selection opens on the attributes tab, and OnTapStats then refuses to leave it.
			if(isPVP) OnTapAttri();
		}
		
		/// <summary>
		/// Both loading paths end here. The model is placed at the origin of critterParent with
		/// unit scale, moved to the "player" layer, and given sprite order 10 throughout its
		/// hierarchy.
		/// </summary>
		private void OnInstantiatedCritterGO()
		{
			this.critterGO.transform.parent = this.critterParent;
			this.critterGO.transform.localPosition = Vector3.zero;
			this.critterGO.transform.localScale = Vector3.one;
			
			Utilities.ChangeLayersRecursively(this.critterGO, "player");
			Utilities.ChangeSpriteOrderInLayerRecursively(this.critterGO, 10);
			
			// Starts the one-second delay after which the panel may close.
			StartCoroutine(this.CanCloseCritterProfile());
		}
		
		/// <summary>
		/// Waits one second after the model is placed, then drops the preloader and clears
		/// isCritterLoading so that CloseCritterProfile works again.
		/// </summary>
		private IEnumerator CanCloseCritterProfile()
		{
			yield return new WaitForSeconds(1);
			
			unloadPreloader.Dispatch();
			
			isCritterLoading = false;
		}
		
		/// <summary>
		/// Handles the asset manager's load event, which SetCritterDesc subscribes to. It
		/// instantiates the loaded prefab, or throws when no event data arrives.
		/// </summary>
		internal void HandleOnAssetBundleAssetLoaded(object sender, AssetBundleGOEventArgs abgea)
		{
			// Unity overloads == so that a destroyed component compares equal to null. This stops
			// a late event from touching a profile that has been destroyed.
			if(this == null) return;
			
			// Unsubscribing at once means each SetCritterDesc subscription handles a single load.
			assetBundleManager.OnAssetBundleAssetLoaded -= HandleOnAssetBundleAssetLoaded;
			
			if(abgea != null)
			{
				this.critterGO = Instantiate(abgea.GO) as GameObject;
				OnInstantiatedCritterGO();
			}
			else
			{
				throw new UnityException("training: can't load critter display");
			}
		}
		
		/// <summary>
		/// Darkens all five stars, then whitens the first starCount. For example, 3 lights stars 0
		/// to 2 and leaves 3 and 4 dark. A count above 5, or fewer than 5 sprites, makes indexing
		/// throw.
		/// </summary>
		private void ProcessStarsRanking(int starCount)
		{
			for(int i = 0; i < 5; i++)
				stars[i].color = Color.black;
			
			for(int i = 0; i < starCount; i++)
				stars[i].color = Color.white;
		}
		
		
		/// <summary>
		/// Only GHAST_WIND moves critterParent, lowering its local y to −80. Any other type leaves
		/// the parent where it already is.
		/// </summary>
		public void CritterAnimationPositioningAndScaling(string critterType)
		{
			switch(critterType)
			{
			case "GHAST_WIND":
				this.critterParent.localPosition = new Vector3(critterParent.localPosition.x, -80,
			                                               critterParent.localPosition.z);
				break;
			default:
				break;
			}
		}
		
		/// <summary>
		/// Shows the tooltip for whatever collider was hit last, keyed by that collider's
		/// GameObject name. The text comes from descriptionDic in the new UI and from descriptions
		/// in the old one.
		/// </summary>
		public void ShowDescription(){
			
			GameObject temp = UICamera.lastHit.collider.gameObject;
			// Black is the default text color. Only the four attribute entries in the old UI
			// switch it to white.
			descriptionsGO.GetComponent<UILabel>().color = Color.black;
			
			
			float UIOffset = 0f;
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO )
			{
				string desc = string.Empty;
				
				// Names that are not in the dictionary leave desc as null. The new-UI branch
				// relies on descriptionDic having been built by SetCritterDesc.
				descriptionDic.TryGetValue(temp.name, out desc);

				// Tooltip offsets are relative to the tapped object. crit, resist and adult shift
				// right and up, stress and hunger shift further right and down, and everything
				// else sits 40 above.
				if(temp.name.Equals("crit") || temp.name.Equals("resist") || temp.name.Equals("adult"))
				{
					descriptionsGO.transform.localPosition = new Vector3(
						temp.transform.localPosition.x + 200 , temp.transform.localPosition.y + 20, this.transform.position.z);
				}
				else if(temp.name.Equals("stress"))
				{
					descriptionsGO.transform.localPosition = new Vector3(
						temp.transform.localPosition.x + 360 , temp.transform.localPosition.y - 25, this.transform.position.z);
				}
				else if(temp.name.Equals("hunger"))
				{
					descriptionsGO.transform.localPosition = new Vector3(
						temp.transform.localPosition.x + 370 , temp.transform.localPosition.y - 25, this.transform.position.z);
				}
				else if(temp.name.Equals("CritterElement"))
				{
					// The element icon opens its own pop-up and returns before the text tooltip is
					// touched.
					goNewElementCycle.SetActive(true);
					return;
				}
				else
				{
					descriptionsGO.transform.localPosition = new Vector3(
						temp.transform.localPosition.x, temp.transform.localPosition.y + 40, this.transform.position.z);
				}

				descriptionsGO.GetComponent<UILabel>().text = desc;
				this.descriptionsGO.SetActive(true);
			
			}
			else
			{
				// Old-UI names map to fixed descriptions entries. Experience, hit points and
				// attributes use x = 230, while AdultPoints and hunger use their own fixed
				// positions.
				switch(temp.name)
				{
				case "experience":
					descriptionsGO.transform.localPosition = new Vector3(
						230, temp.transform.localPosition.y + 130, this.transform.position.z);
				
					descriptionsGO.GetComponent<UILabel>().text = descriptions[0];
					descriptionsGO.SetActive(true);
					break;
				case "hitpoints":
					descriptionsGO.transform.localPosition = new Vector3(
						230, temp.transform.localPosition.y + 130, this.transform.position.z);
				
					descriptionsGO.GetComponent<UILabel>().text = descriptions[1];
					descriptionsGO.SetActive(true);
					break;
				case "AdultPoints":
					descriptionsGO.transform.localPosition = new Vector3(
						-14, 200, this.transform.position.z);
				
					descriptionsGO.GetComponent<UILabel>().text = descriptions[2];
					descriptionsGO.SetActive(true);
					break;
				case "0-vitality":
					descriptionsGO.transform.localPosition = new Vector3(
						230, temp.transform.localPosition.y + 100, this.transform.position.z);
				
					descriptionsGO.GetComponent<UILabel>().color = Color.white;
					descriptionsGO.GetComponent<UILabel>().text = descriptions[3];
					descriptionsGO.SetActive(true);
					break;
				case "1-strength":
					descriptionsGO.transform.localPosition = new Vector3(
						230, temp.transform.localPosition.y + 100, this.transform.position.z);
				
					descriptionsGO.GetComponent<UILabel>().color = Color.white;
					descriptionsGO.GetComponent<UILabel>().text = descriptions[4];
					descriptionsGO.SetActive(true);
					break;
				case "2-intelligence":
					descriptionsGO.transform.localPosition = new Vector3(
						230, temp.transform.localPosition.y + 100, this.transform.position.z);
				
					descriptionsGO.GetComponent<UILabel>().color = Color.white;
					descriptionsGO.GetComponent<UILabel>().text = descriptions[5];
					descriptionsGO.SetActive(true);
					break;
				case "3-agility":
					descriptionsGO.transform.localPosition = new Vector3(
						230, temp.transform.localPosition.y + 100, this.transform.position.z);
				
					descriptionsGO.GetComponent<UILabel>().color = Color.white;
					descriptionsGO.GetComponent<UILabel>().text = descriptions[6];
					descriptionsGO.SetActive(true);
					break;
				case "hunger":
					descriptionsGO.transform.localPosition = new Vector3(
						140, temp.transform.localPosition.y - 11, this.transform.position.z);
				
					descriptionsGO.GetComponent<UILabel>().color = Color.black;
					descriptionsGO.GetComponent<UILabel>().text = descriptions[7];
					descriptionsGO.SetActive(true);
					break;
				case "stress":
					descriptionsGO.transform.localPosition = new Vector3(
						230, temp.transform.localPosition.y - 11, this.transform.position.z);
				
					descriptionsGO.GetComponent<UILabel>().color = Color.black;
					descriptionsGO.GetComponent<UILabel>().text = descriptions[8];
					descriptionsGO.SetActive(true);
					break;
				// The element pop-up in the old UI is elementGO, which is separate from the new
				// UI's goNewElementCycle.
				case "CritterElement":
					elementGO.SetActive(true);
					break;
				case "0-armor":
					descriptionsGO.transform.localPosition = new Vector3(
						230, temp.transform.localPosition.y + 100, this.transform.position.z);
				
					descriptionsGO.GetComponent<UILabel>().color = Color.black;
					descriptionsGO.GetComponent<UILabel>().text = descriptions[9];
					descriptionsGO.SetActive(true);
					break;
				case "1-protection":
					descriptionsGO.transform.localPosition = new Vector3(
						230, temp.transform.localPosition.y + 100, this.transform.position.z);
				
					descriptionsGO.GetComponent<UILabel>().color = Color.black;
					descriptionsGO.GetComponent<UILabel>().text = descriptions[10];
					descriptionsGO.SetActive(true);
					break;
				case "2-critChance":
					descriptionsGO.transform.localPosition = new Vector3(
						230, temp.transform.localPosition.y + 100, this.transform.position.z);
				
					descriptionsGO.GetComponent<UILabel>().color = Color.black;
					descriptionsGO.GetComponent<UILabel>().text = descriptions[11];
					descriptionsGO.SetActive(true);
					break;
				case "3-evasion":
					descriptionsGO.transform.localPosition = new Vector3(
						230, temp.transform.localPosition.y + 100, this.transform.position.z);
				
					descriptionsGO.GetComponent<UILabel>().color = Color.black;
					descriptionsGO.GetComponent<UILabel>().text = descriptions[12];
					descriptionsGO.SetActive(true);
					break;
				case "4-resistance":
					descriptionsGO.transform.localPosition = new Vector3(
						230, temp.transform.localPosition.y + 100, this.transform.position.z);
				
					descriptionsGO.GetComponent<UILabel>().color = Color.black;
					descriptionsGO.GetComponent<UILabel>().text = descriptions[13];
					descriptionsGO.SetActive(true);
					break;
				}
			
			}
		}
		
		/// <summary>
		/// Hides every tooltip and both element pop-ups, whichever UI opened them.
		/// </summary>
		public void CloseDescription(){
			descriptionsGO.SetActive(false);
			elementGO.SetActive(false);
			goNewElementCycle.SetActive(false);
		}
		
		/// <summary>
		/// The skill press handlers each open one description only while no other is open. The
		/// matching release handlers close it and clear the flag without checking it.
		/// </summary>
		public void ClickCritterSkillBasicPress()
		{
			if(!skillPressed2 && !skillPressed1 && !skillPressed3){
			skillPressed1 = true;				
			NGUITools.SetActive(critterSkillsDesc[0].gameObject, true);
			}
			
		}
		
		public void ClickCritterSkillBasicRelease()
		{
			skillPressed1 = false;
			NGUITools.SetActive(critterSkillsDesc[0].gameObject, false);
		}
		
		public void ClickCritterSkillSecondaryPress()
		{
			if(!skillPressed2 && !skillPressed1 && !skillPressed3){
			skillPressed2 = true;
			NGUITools.SetActive(critterSkillsDesc[1].gameObject, true);
			}
		}

		public void ClickCritterSkillSecondaryRelease()
		{
			skillPressed2 = false;
			NGUITools.SetActive(critterSkillsDesc[1].gameObject, false);
		}
		
		public void ClickCritterSkillSupportPress()
		{
			if(!skillPressed2 && !skillPressed1 && !skillPressed3){
			skillPressed3 = true;
			NGUITools.SetActive(critterSkillsDesc[2].gameObject, true);
			}
		}
		
		public void ClickCritterSkillSupportRelease()
		{
			skillPressed3 = false;
			NGUITools.SetActive(critterSkillsDesc[2].gameObject, false);
		}

		/// <summary>
		/// Focuses the attributes tab, makes the stats tab tappable, and replays the attributes
		/// panel's scale tween from its start.
		/// </summary>
		public void OnTapAttri()
		{
			
			this.UnfocusTab(this.tabs[0]);
			this.FocusTab(this.tabs[1]);
			
			this.tabs[0].GetComponent<BoxCollider>().enabled = true;
			this.tabs[1].GetComponent<BoxCollider>().enabled = false;
			
			this.critterAttri.SetActive(true);
			this.critterAttri.GetComponent<TweenScale>().ResetToBeginning();
			this.critterAttri.GetComponent<TweenScale>().Play();
			
			this.critterStats.SetActive(false);
		}
		
		public void OnTapStats()
		{
			// In PVP the stats tab is disabled, so the panel stays on the attributes tab that
			// SetCritterDesc opened.
			if(isPVP) return;
			
			this.FocusTab(this.tabs[0]);
			this.UnfocusTab(this.tabs[1]);
			
			this.tabs[1].GetComponent<BoxCollider>().enabled = true;
			this.tabs[0].GetComponent<BoxCollider>().enabled = false;
			
			this.critterAttri.SetActive(false);
			this.critterStats.SetActive(true);
			this.critterStats.GetComponent<TweenScale>().ResetToBeginning();
			this.critterStats.GetComponent<TweenScale>().Play();
		}
			
		/// <summary>
		/// Tab focus is shown only through sprite color: white when focused, gray when not.
		/// </summary>
		private void FocusTab(GameObject tab)
		{
			Utilities.ChangeSpriteColorRecursively(tab, Color.white);
		}
		
		private void UnfocusTab(GameObject tab)
		{
			Utilities.ChangeSpriteColorRecursively(tab, Color.gray);		
		}
		
		/// <summary>
		/// Removes the model whenever the panel is deactivated, including through
		/// CloseCritterProfile.
		/// </summary>
		private void OnDisable()
		{
			GameObject.Destroy(this.critterGO);
		}
		
		public void CloseCritterProfile()
		{
			// Closing is ignored while a model is loading, which keeps the panel up until
			// CanCloseCritterProfile clears the flag.
			if(QuestCritterProfile.isCritterLoading) return;
			
			this.gameObject.SetActive(false);
		}
	}
}
