/*
 * Battle screen view that holds the scene references for names, avatars, HP bars, status-effect
 * grids, buttons and tutorial overlays, and turns clicks into signals the mediator listens to. The
 * mediator drives it the other way, calling the init methods on register and UpdateUI whenever the
 * battle manager reports a change. Minigame loading spans frames: LoadMinigame instantiates the
 * prefab, yields one frame, then dispatches loadDialSignal. Status-effect icons are kept in step
 * with the critter by matching child object names against lower-cased effect names. The auto
 * battle state is saved in PlayerPrefs and read back from the auto button's label text.
 */
using System.Collections;
using System.Linq;
using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{
    public class BattleUIView : strange.extensions.mediation.impl.View
    {
        /// <summary>
        /// PlayerPrefs key that stores the auto battle flag as 1 or 0.
        /// </summary>
        protected const string AUTO_BATTLE_SETTING = "autoBattle";
        /// <summary>
        /// Status icon prefabs. CreateStatusEffectIconForGrid picks one by comparing its name with
        /// the lower-cased effect name, so prefab names must be in that form.
        /// </summary>
        public GameObject[] statEfx;
        
        /// <summary>
        /// Set by OnUpdateGameSettings and read by ToggleMainMenu, so settings must be applied
        /// before the menu is used.
        /// </summary>
        private IGameSettingsModel localGameSettings;
        public UIButton abortBattleBtn;
        public UIButton endBattleBtn;
        public UIButton pauseBattleBtn;
        public UIButton speedUpBattleBtn;
        public UIButton autoBattleBtn;
        public UIButton attackBtn;
        public UILabel C1Name;
        public UILabel C1NameShadow;
        public GameObject C1AvatarParent;
        public UILabel C2Name;
        public UILabel C2NameShadow;
        public GameObject C2AvatarParent;
        public UISprite hpBarLeft;
        public UISprite hpBarRight;
        public UILabel speedUpLabel;
        /// <summary>
        /// Current minigame instance, or null; LoadMinigame sets it and UnloadMinigame destroys it.
        /// </summary>
        public GameObject minigameInst;

        // status effect grids
        public UIGrid SEGridLeft;
        public UIGrid SEGridRight;
        public GameObject SEIcon;

        public Animation bgAnim;
        public Transform leftCrittStartPos;
        public Transform rightCrittStartPos;
        public Transform leftCritSpawn;
        public GameObject bubbleMenuParent;
        public GameObject skipButton;
        public GameObject speedButton;
        public GameObject mainButton;
        public GameObject skipCollider;
        public GameObject fforwardCollider;
        public GameObject finalUI;

        private BattleUICountdownView battleScript;
        /// <summary>
        /// Records whether ToggleMainMenu last played the show or the hide animation.
        /// </summary>
        private bool isMenuOpen;

        [SerializeField]
        private AudioSource audioSource;

        // The way you have to do up is by tagging the cameras with attributes in Unity UI, then assigning them here
        public Camera hudCamera;
        public Camera bgCamera;
        public GameObject animTexts;
        public GameObject critterAvatar1;
        public GameObject critterAvatar2;

        /// <summary>
        /// Skill slot sprites. initCritters hands these arrays to the battle manager, and the
        /// tutorial highlight code reads the first three left slots.
        /// </summary>
        public UISprite[] leftCritterSkills;
        public UISprite[] rightCritterSkills;

        public GameObject leftCritterFury;
        public GameObject rightCritterFury;

        /// <summary>
        /// Tutorial cover set to depth 13 while highlighting, so slots raised to 14 or 19 draw
        /// above it and slots at 2 draw below.
        /// </summary>
        public UISprite battleTutorialCover;
        public GameObject goQueuingTutorial;

        /// <summary>
        /// True while the bubble menu tween plays. OnClickMenuBubble ignores clicks until
        /// OnToggleButtons clears it.
        /// </summary>
        private bool isAnimating;

        [Inject] public SpeedUpBattleSignal speedUpBattleSignal { get; set; }

        [Inject] public IBattleAssetManager assetManager { get; set; }

        [Inject] public IBattleManager battleManager { get; set; }

        /// <summary>
        /// The mediator subscribes to these in OnRegister; this view only dispatches them.
        /// </summary>
        internal Signal<bool> autoBtnSignal = new Signal<bool>();
        internal Signal attackBtnPressedSignal = new Signal();
        internal Signal abortBtnSignal = new Signal();
        internal Signal endBtnSignal = new Signal();
        internal Signal pauseBtnSignal = new Signal();
        internal Signal<BATTLE_DIAL_TYPE> loadDialSignal = new Signal<BATTLE_DIAL_TYPE>();

        /// <summary>
        /// Reads critters[0] as the left side and critters[1] as the right, so the config must hold
        /// at least two critters. It also shares the skill sprite arrays and fury objects with the
        /// battle manager. Each call destroys the earlier avatars before adding new ones, so
        /// repeated calls from the mediator's UpdateUI replace the avatars rather than stack them.
        /// </summary>
        internal void initCritters(IBattleConfig battleConfig)
        {
            C1Name.text = battleConfig.critters[0].name;
            C1NameShadow.text = battleConfig.critters[0].name;
            C2Name.text = battleConfig.critters[1].name;
            C2NameShadow.text = battleConfig.critters[1].name;

            battleManager.leftCritterSkills = this.leftCritterSkills;
            battleManager.rightCritterSkills = this.rightCritterSkills;

            battleManager.leftCritterFury = this.leftCritterFury;
            battleManager.rightCritterFury = this.rightCritterFury;

            // WARN: This should all be run via Configurable ID and crittervo
            // and the associated sprite/prefab is just pulled.
            CritterAvatar critterAvatarScript;

            //Add leftcritter avatar
            ICritterTypeLookup critterType = CritterLookup.CritterReference(battleConfig.critters[0].type);
            if (critterAvatar1)
            {
                Destroy(critterAvatar1);
            }

            // Adds the SmallCritterAvatar resource under the parent and copies the parent's layer
            // to the whole avatar tree. The level label comes from the critter's type and
            // experience.
            critterAvatar1 = NGUITools.AddChild(this.C1AvatarParent, (GameObject) Resources.Load("SmallCritterAvatar"));
            Utilities.SetGOLayerRecursively(critterAvatar1.transform, this.C1AvatarParent.layer);
            critterAvatarScript = critterAvatar1.GetComponent<CritterAvatar>();
            critterAvatarScript.SetAvatar(critterType.urlIcon, CritterSkillLookup.GetCritterLevel(battleConfig.critters[0].type, battleConfig.critters[0].experience).ToString(), false);
           

            // Add right avatar
            critterType = CritterLookup.CritterReference(battleConfig.critters[1].type);
            if (critterAvatar2)
            {
                Destroy(critterAvatar2);
            }

            critterAvatar2 = NGUITools.AddChild(this.C2AvatarParent, (GameObject) Resources.Load("SmallCritterAvatar"));
            Utilities.SetGOLayerRecursively(critterAvatar2.transform, this.C2AvatarParent.layer);
            critterAvatarScript = critterAvatar2.GetComponent<CritterAvatar>();
            critterAvatarScript.SetAvatar(critterType.urlIcon, CritterSkillLookup.GetCritterLevel(battleConfig.critters[1].type, battleConfig.critters[1].experience).ToString(), false);
            // ^ End WARN

            if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
                SEGridRight.arrangement = UIGrid.Arrangement.Vertical;
                SEGridLeft.arrangement = UIGrid.Arrangement.Vertical;
            }
            else
            {
                SEGridRight.arrangement = UIGrid.Arrangement.Horizontal;
                SEGridLeft.arrangement = UIGrid.Arrangement.Horizontal;
            }
        }

        /// <summary>
        /// Only standalone battles choose the stage here, taking the static stage list entry at the
        /// current index and writing it into the config before attaching it. Other battle types
        /// leave the background as it is.
        /// </summary>
        internal void initBG(IBattleConfig battleConfig)
        {
            if (battleConfig.battleType == BATTLE_TYPE.STANDALONE)
            {
                // Standalone will set this at runtime and have it respond to user input
                // otherwise used the config set battle BG
                battleConfig.stageBackground = StandaloneBattleManager.battleStages[StandaloneBattleManager.currentBattleIndex];

                BattleUIInitCommand.AttachBattleBG(this.gameObject, battleConfig.stageBackground, assetManager);
            }
        }

        /// <summary>
        /// Standalone battles follow the static showHUD flag for the HUD camera. Every battle then
        /// gets its auto button reset, and hiding the attack button also re-enables the auto
        /// button.
        /// </summary>
        internal void initHUD(IBattleConfig battleConfig)
        {
            if (battleConfig.battleType == BATTLE_TYPE.STANDALONE)
            {
                // Standalone will have Hud cameras activate on user input, otherwise use the show global flag
                hudCamera.enabled = StandaloneBattleManager.showHUD;
            }

            this.InitAutoButton(battleConfig);
            HideAttackButton();
        }

        /// <summary>
        /// The auto button is visible only when the skill select minigame type is active and the
        /// battle is a tutorial. The saved preference is applied either way: a stored value above 0
        /// means on, and a missing key means off.
        /// </summary>
        protected void InitAutoButton(IBattleConfig battleConfig)
        {
            if (MainBootstrap.mainBootStrap.battleMinigameType == BATTLE_MINIGAME_TYPE.BATTLE_MG_SKILL_SELECT)
            {
                // WARN Hard coded for training battle
                if(battleConfig.battleType == BATTLE_TYPE.TUTORIAL)
                {
                    NGUITools.SetActive(autoBattleBtn.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(autoBattleBtn.gameObject, false);
                }
            }
            else
            {
                NGUITools.SetActive(autoBattleBtn.gameObject, false);
            }

            bool autoBattleOn = false;
            if(PlayerPrefs.HasKey(AUTO_BATTLE_SETTING))
            {
                autoBattleOn = PlayerPrefs.GetInt(AUTO_BATTLE_SETTING) > 0;
            }
            else
            {
                autoBattleOn = false;
            }

            // SetAutoBattle also rewrites the preference and dispatches autoBtnSignal, so the
            // manager's auto state matches the saved value from the start.
            SetAutoBattle(autoBattleOn);
        }

        /// <summary>
        /// Finds the minigame prefab through the asset manager's default URL table, places it
        /// beside this view under the same parent, and sets its battle manager directly.
        /// </summary>
        internal IEnumerator LoadMinigame(IBattleAssetManager assetManager, BATTLE_DIAL_TYPE type, IBattleManager battleManager)
        {
            minigameInst = Instantiate((GameObject) assetManager.assets[BattleAssetManager.defaultAssetUrls["minigame"]]);
            minigameInst.transform.parent = this.transform.parent.transform;
            // Stupid, if we use strange-binding DI it should reference that, but meh it's simple enough.
            minigameInst.GetComponent<BattleMinigameView>().battleManager = battleManager;

            // Have to force a frame skip by 1 frame or singleScripts will not be done constructing.
            yield return null;
            // Reaches the mediator's OnLoadDial, which records the type before any result can come
            // back.
            loadDialSignal.Dispatch(type);
        }

        /// <summary>
        /// Does nothing when no minigame is loaded. Both the end button path and the minigame
        /// result call this.
        /// </summary>
        internal void UnloadMinigame()
        {
            if (minigameInst)
            {
                Destroy(minigameInst);
            }
        }

        /// <summary>
        /// Each bar's target is current HP divided by max HP. iTween tweens from the bar's present
        /// fill to that target over half a second, calling the named method on this object as it
        /// goes, and that method sets fillAmount. The status grids are refreshed after the tweens
        /// start.
        /// </summary>
        internal void UpdateUI(IBattleManager battleManager)
        {
            float leftHP = battleManager.battleCritterLeft.currentHP/battleManager.battleCritterLeft.maxHP;
            float rightHP = battleManager.battleCritterRight.currentHP/battleManager.battleCritterRight.maxHP;
            iTween.ValueTo(this.gameObject,
                iTween.Hash("from", hpBarLeft.fillAmount,
                    "to", leftHP,
                    "time", .5f,
                    "onupdate", "OnCompleteTweenLeftHPBar",
                    "onupdateparams", leftHP)
            );
            iTween.ValueTo(this.gameObject,
                iTween.Hash("from", hpBarRight.fillAmount,
                    "to", rightHP,
                    "time", .5f,
                    "onupdate", "OnCompleteTweenRightHPBar",
                    "onupdateparams", rightHP)
            );

            this.UpdateCritterStatusIcons(this.SEGridLeft, battleManager.battleCritterLeft);
            this.UpdateCritterStatusIcons(this.SEGridRight, battleManager.battleCritterRight);
        }

        /// <summary>
        /// Works in two passes. The first removes icons whose name matches none of the critter's
        /// effects; the second adds an icon for each effect with no matching child. The grid is
        /// then repositioned. Matching uses the lower-cased enum name, so an effect value named
        /// Stun matches a child named stun.
        /// </summary>
        private void UpdateCritterStatusIcons(UIGrid critterStatusGrid, IBattleCritter currBattleCritter)
        {           
            // loop through current icons shown in grids and ditch what shouldn't be shown
            foreach(Transform child in critterStatusGrid.gameObject.transform.Cast<Transform>().ToArray())
            {                
                // Icons already marked for removal are skipped. The loop walks a copied array, so
                // detaching children inside it does not disturb the iteration.
                if(child.gameObject.name == "dead_icon_walking")
                {
                    continue;
                }

                // More than 100 children logs both counts and throws, ending the update for this
                // grid.
                if(critterStatusGrid.gameObject.transform.childCount > 100)
                {                    
                    Debug.Log("child count: " + critterStatusGrid.gameObject.transform.childCount);
                    Debug.Log("status effect count: " + currBattleCritter.statusEffects.Count);
                    throw new UnityException("safety check, too many status effects icons displaying for critter");
                }

                bool foundIcon = false;
                foreach(SKILL_EFFECT e in currBattleCritter.GetAllStatusEffects())
                {
                    if(child.name == e.ToString().ToLower())
                    {
                        foundIcon = true;
                        break;
                    }
                }

                // Destroy takes effect later in the frame, so the icon is renamed and detached
                // first. Detaching keeps the second pass and Reposition from seeing it, and the
                // name marks it for the skip above.
                if(!foundIcon)
                {
                    // destroy this status effect icon
                    child.gameObject.name = "dead_icon_walking";
                    child.parent = null;
                    Destroy(child.gameObject);
                }
            }
            // loop through all current critter effects and create icons
            foreach(SKILL_EFFECT e in currBattleCritter.GetAllStatusEffects())
            {
                // An effect already shown is not added again. A repeated effect in the list also
                // gives a single icon, because the first occurrence's icon is parented to the grid
                // before the next occurrence is checked.
                bool foundOnDisplay = false;
                
                foreach(Transform child in critterStatusGrid.gameObject.transform)
                {
                    if(child.name == e.ToString().ToLower())
                    {
                        foundOnDisplay = true;
                        break;
                    }
                }

                if(!foundOnDisplay)
                {
                    // done create the dang icon
                    CreateStatusEffectIconForGrid(critterStatusGrid, e.ToString().ToLower());
                }
            }
     
            // Reposition list of icons
            critterStatusGrid.Reposition();
        }

        /// <summary>
        /// Instantiates each prefab whose name equals the effect name, parents it to the grid at
        /// unit scale, and renames it after the effect so later updates can match it. It also moves
        /// the icon to the battlehudlayer layer. When no prefab matches, no icon is created and no
        /// error is raised.
        /// </summary>
        private void CreateStatusEffectIconForGrid(UIGrid critterStatusGrid, string statusEffectName)
        {
            for(int i=0; i < statEfx.Length; i++)
            {
                if(statEfx[i].name == statusEffectName)
                {
                    GameObject statusIcon = GameObject.Instantiate(statEfx[i]);
                    statusIcon.transform.parent = critterStatusGrid.gameObject.transform;
                    statusIcon.transform.localScale = Vector3.one;

                    // For these two settings the label shows the effect name, and on the right
                    // grid the label and sprite are moved to fixed x positions of 82 and 0. For
                    // all other settings the label is disabled.
                    if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
                    {
                        statusIcon.GetComponentInChildren<UILabel>().text = statusEffectName;
                        // MIRIZO HACK FIXING ICONS FOR RIGHT SIDE
                        if(critterStatusGrid == SEGridRight)
                        {
                            var labelPos = statusIcon.GetComponentInChildren<UILabel>().transform.localPosition;
                            labelPos.x = 82f;
                            statusIcon.GetComponentInChildren<UILabel>().transform.localPosition = labelPos;

                            var iconPos = statusIcon.GetComponentInChildren<UISprite>().transform.localPosition;
                            iconPos.x = 0f;
                            statusIcon.GetComponentInChildren<UISprite>().transform.localPosition = iconPos;

                        }
                    }
                    else
                    {
                        statusIcon.GetComponentInChildren<UILabel>().enabled = false;
                    }
                    statusIcon.name = statusEffectName;
                    statusIcon.layer = LayerMask.NameToLayer("battlehudlayer");
                }
            }

            // These settings reposition after every icon; UpdateCritterStatusIcons repositions
            // once more when it finishes.
            if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
                critterStatusGrid.Reposition();
            }
        }

        /// <summary>
        /// The iTween call in UpdateUI invokes this and its right-hand twin by name, so renaming
        /// them breaks the HP bar update.
        /// </summary>
        public void OnCompleteTweenLeftHPBar(float newHpLeft)
        {
            hpBarLeft.fillAmount = newHpLeft;
        }

        public void OnCompleteTweenRightHPBar(float newHpRight)
        {
            hpBarRight.fillAmount = newHpRight;
        }

        /// <summary>
        /// Click handlers wired in the scene. Each only dispatches a signal that the mediator
        /// handles.
        /// </summary>
        public void OnClickAbortButton()
        {
            abortBtnSignal.Dispatch();
        }

        public void OnClickEndButton()
        {
            endBtnSignal.Dispatch();
        }

        public void OnClickPauseButton()
        {
            pauseBtnSignal.Dispatch();
        }

        /// <summary>
        /// Dispatches the injected SpeedUpBattleSignal, which the mediator subscribes to as
        /// view.speedUpBattleSignal.
        /// </summary>
        public void OnClickSpeedUpButton()
        {
            speedUpBattleSignal.Dispatch();
        }

        /// <summary>
        /// Only pauseBattleBtn is null-checked, so it is the one button that may be left
        /// unassigned.
        /// </summary>
        public void EnableButtons()
        {
            abortBattleBtn.isEnabled = true;
            endBattleBtn.isEnabled = true;
            if (pauseBattleBtn != null)
                pauseBattleBtn.isEnabled = true;
            speedUpBattleBtn.isEnabled= true;
        }

        public void DisableButtons()
        {
        }

        public void DisplaySpeedUpLabel()
        {
            // shows the speed-up factor while time runs faster
            if (Time.timeScale!=1f)
            {
                speedUpLabel.text = Time.timeScale + "X";
            }
        }

        public void HideSpeedUpLabel()
        {
            speedUpLabel.text = string.Empty;
        }


        /*----------------VFX-----------------------------------------------------*/

        public void ShakeBG()
        {
        }

        /// <summary>
        /// Spawns a copy of animTexts under the spawn point on that point's layer at scale 46,
        /// plays miss_anim, and destroys the copy after 0.5 seconds.
        /// </summary>
        public void SpawnMissText(IBattleAssetManager assetManager, Transform refSpawnPt)
        {
            GameObject missTextObj = Instantiate(animTexts);

            Utilities.SetGOLayerRecursively(missTextObj.transform, refSpawnPt.gameObject.layer);
            missTextObj.transform.parent = refSpawnPt;
            missTextObj.transform.localPosition = Vector3.zero;
            missTextObj.transform.localScale = new Vector3(46f, 46f, 46f);
            Animator missTextAnim = missTextObj.GetComponent<Animator>();
            missTextAnim.Play("miss_anim");
            Destroy(missTextObj, 0.5f);
        }

        /// <summary>
        /// Same spawn, scale and lifetime as SpawnMissText, but plays critical_anim.
        /// </summary>
        public void SpawnCriticalText(Transform refSpawnPt, bool isRight)
        {
            GameObject cirticalTextObj = Instantiate(animTexts);

            Utilities.SetGOLayerRecursively(cirticalTextObj.transform, refSpawnPt.gameObject.layer);
            cirticalTextObj.transform.parent = refSpawnPt;
            cirticalTextObj.transform.localPosition = Vector3.zero;
            cirticalTextObj.transform.localScale = new Vector3(46f, 46f, 46f);
            Animator criticalTextAnim = cirticalTextObj.GetComponent<Animator>();
            criticalTextAnim.Play("critical_anim");
            Destroy(cirticalTextObj, 0.5f);
        }
        /*------------------------------------------------------------------------*/

        internal void OnUpdateGameSettings(IGameSettingsModel gameSettings)
        {
            // Stores the settings for ToggleMainMenu and applies the BGM volume. Music off
            // deactivates the audio source's object rather than muting it.
            this.localGameSettings = gameSettings;
            audioSource.volume = gameSettings.bgmVolume;

            if (gameSettings.musicOn)
            {
                audioSource.gameObject.SetActive(true);
            }
            else
            {
                audioSource.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Each click flips toggleButtons and hides speed and skip when it becomes true, then plays
        /// the bubble tween forward. isAnimating stays true until OnToggleButtons runs, so clicks
        /// in the meantime are ignored.
        /// </summary>
        public void OnClickMenuBubble()
        {
            if (isAnimating)
                return;

            toggleButtons = !toggleButtons;
            if (toggleButtons)
            {
                speedButton.SetActive(false);
                skipButton.SetActive(false);
            }

            isAnimating = true;
            bubbleMenuParent.SetActive(true);
            bubbleMenuParent.GetComponent<UIPlayTween>().Play(true);
        }

        /// <summary>
        /// Starts true, so the first click sets it to false and speed and skip stay visible.
        /// </summary>
        private bool toggleButtons = true;
        /// <summary>
        /// Restores speed and skip when toggleButtons is false, and hides the bubble parent
        /// whenever speed is still inactive. It then clears isAnimating so the next click is
        /// accepted.
        /// </summary>
        public void OnToggleButtons()
        {
            if (!toggleButtons)
            {
                speedButton.SetActive(true);
                skipButton.SetActive(true);
            }
            
            if (!speedButton.activeSelf)
            {
                bubbleMenuParent.SetActive(false);
            }

            isAnimating = false;
        }

        /// <summary>
        /// Does nothing until the tutorial is finished. Otherwise it alternates HideUI and ShowUI
        /// on finalUI, activating finalUI before showing if needed.
        /// </summary>
        public void ToggleMainMenu()
        {
            if (!localGameSettings.isTutorialFinished)
            {
                return;
            }

            if (isMenuOpen)
            {
                finalUI.GetComponent<Animator>().Play("HideUI");
                isMenuOpen = false;
            }
            else
            {
                if (!finalUI.activeSelf)
                {
                    finalUI.SetActive(true);
                }

                finalUI.GetComponent<Animator>().Play("ShowUI");
                isMenuOpen = true;
            }
        }

        /// <summary>
        /// The label text is the state. "AUTO OFF" turns auto on, and any other text, including
        /// "AUTO ON", turns it off.
        /// </summary>
        public void ToggleAutoBattle()
        {
            UILabel autoBattleText = autoBattleBtn.GetComponentInChildren<UILabel>();
            bool turnAutoOn = false;
            if(autoBattleText.text.Equals("AUTO OFF"))
            {
                turnAutoOn = true;
            }
            else
            {
                turnAutoOn = false;   
            }
      
            SetAutoBattle(turnAutoOn);
        }

        /// <summary>
        /// Returns without saving or dispatching when the button has no label. Otherwise it updates
        /// the label, saves 1 or 0, and notifies the mediator, which sets auto battle on the
        /// manager.
        /// </summary>
        private void SetAutoBattle(bool turnAutoBattleOn)
        {
            UILabel autoBattleText = autoBattleBtn.GetComponentInChildren<UILabel>();

            if(autoBattleText == null)
            {
                return;
            }

            if(turnAutoBattleOn)
            {
                autoBattleText.text = "AUTO ON";
            }
            else
            {
                autoBattleText.text = "AUTO OFF";
            }   

            PlayerPrefs.SetInt(AUTO_BATTLE_SETTING, turnAutoBattleOn ? 1 : 0);
            autoBtnSignal.Dispatch(turnAutoBattleOn);
        }

        /// <summary>
        /// The auto button is disabled while the attack button is visible; HideAttackButton
        /// reverses both.
        /// </summary>
        public void ShowAttackButton()
        {
            autoBattleBtn.isEnabled = false;
            NGUITools.SetActive(attackBtn.gameObject, true);
        }

        public void HideAttackButton()
        {
            autoBattleBtn.isEnabled = true;
            NGUITools.SetActive(attackBtn.gameObject, false);
        }

        /// <summary>
        /// Hides the button, which re-enables auto, then dispatches to the mediator to start the
        /// skill select minigame.
        /// </summary>
        public void OnPressAttack()
        {
            HideAttackButton();
            attackBtnPressedSignal.Dispatch();
        }

        /*----------------------TUTORIAL-LOGIC---------------------------------------*/
        public void OnHighlightSignal (string highlightTarget) {
            Debug.Log("highlighting battle ui target: " + highlightTarget);
            
            // Expects at least three left skill slots. "basic" raises slot 0 and "secondary"
            // raises slot 1 to 14, while "queuing" raises slots 1 and 2 to 19. "fury" calls
            // HighlightFury on slots 1 and 2, and any other string raises slot 2; every slot not
            // raised is set to 2.
            BattleSkillControllerView basicSkillHighlight = leftCritterSkills[0].GetComponentInChildren<BattleSkillControllerView>();
            BattleSkillControllerView secondarySkillHighlight = leftCritterSkills[1].GetComponentInChildren<BattleSkillControllerView>();
            BattleSkillControllerView queueInstructionHighLight = leftCritterSkills[2].GetComponentInChildren<BattleSkillControllerView>();

            NGUITools.SetActive(this.battleTutorialCover.gameObject, true);
            this.battleTutorialCover.depth = 13;

            if (highlightTarget.Equals("basic")) {
                basicSkillHighlight.SetDepth(14);
                secondarySkillHighlight.SetDepth(2);
                queueInstructionHighLight.SetDepth(2);
            
            } else if (highlightTarget.Equals("secondary")) {
                basicSkillHighlight.SetDepth(2);
                secondarySkillHighlight.SetDepth(14);
                queueInstructionHighLight.SetDepth(2);

            } else if (highlightTarget.Equals("fury")) {
                basicSkillHighlight.SetDepth(2);
                secondarySkillHighlight.HighlightFury();
                queueInstructionHighLight.HighlightFury();

            } else if (highlightTarget.Equals("queuing")) {
                basicSkillHighlight.SetDepth(2);
                secondarySkillHighlight.SetDepth(19);
                queueInstructionHighLight.SetDepth(19);

            } else {
                basicSkillHighlight.SetDepth(2);
                secondarySkillHighlight.SetDepth(2);
                queueInstructionHighLight.SetDepth(14);

            }
        }

        /// <summary>
        /// Puts all three slots back to depth 2, below the cover level, then hides the queuing
        /// instructions and the cover.
        /// </summary>
        public void HideTutorialHighlight() {
            leftCritterSkills[0].GetComponentInChildren<BattleSkillControllerView>().SetDepth(2);
            leftCritterSkills[1].GetComponentInChildren<BattleSkillControllerView>().SetDepth(2);
            leftCritterSkills[2].GetComponentInChildren<BattleSkillControllerView>().SetDepth(2);
            ShowQueuingTutorialInstructions(false);

            NGUITools.SetActive(this.battleTutorialCover.gameObject, false);
        }

        /// <summary>
        /// Shows or hides the queuing tutorial object; HideTutorialHighlight turns it off.
        /// </summary>
        public void ShowQueuingTutorialInstructions (bool state) {
            goQueuingTutorial.SetActive(state);
        }


    }
}
