/*
 * Connects the battle screen's view to the battle manager and to app-wide signals through the
 * strange mediator pattern. OnRegister subscribes every handler, fills the view from the injected
 * battle config and enables the buttons. When online, it also hands the rewards manager to the
 * achievements manager; OnRemove undoes each subscription. A minigame is a round trip:
 * ActivateMinigameEvent pauses the battle and the view loads the minigame, the view reports the
 * dial type back through loadDialSignal where it is stored, and the later result signal resumes
 * the battle and routes the result by that stored type. View button presses become battle manager
 * calls, and manager events become visual effects or HUD refreshes.
 */
namespace zalsario
{
    using strange.extensions.mediation.impl;
    using UnityEngine;

    public class BattleUIMediator : Mediator
    {
        /// <summary>
        /// Dial type of the minigame last loaded. OnMinigameResult reads it to choose which battle
        /// manager callback gets the result, so OnLoadDial must set it before a result arrives.
        /// </summary>
        private BATTLE_DIAL_TYPE dialType;

        [Inject] public BattleUIView view { get; set; }
        [Inject] public EnterSceneTransitionSignal enterSceneTransition { get; set; }
        [Inject] public EnterABSceneTransitionSignal enterABSceneTransitionSignal { get; set; }
        [Inject] public LoadBattleMinigameSignal loadMinigame { get; set; }
        [Inject] public LoadBattleMinigameDialSignal loadDial { get; set; }
        [Inject] public SendBattleMinigameResultSignal minigameResult { get; set; }
        [Inject] public UpdateBattleUISignal updateBattleUISignal { get; set; }
        [Inject] public EnableBattleUISignal enableUISignal { get; set; }
        [Inject] public DisableBattleUISignal disableUISignal { get; set; }
        [Inject] public IBattleManager battleManager { get; set; }
        [Inject] public IBattleConfig battleConfig { get; set; }
        [Inject] public HideAssistantSignal hideAssistant { get; set; }
        [Inject] public UpdateGameSettingsSignal updateGameSettings { get; set; }
        [Inject] public IGameSettingsModel gameSettings { get; set; }
        [Inject] public StandaloneBattleSignal standaloneBattleSignal { get; set; }
        [Inject] public IPlayeraAchievementsManager apm { get; set; }
        [Inject] public IBattleRewardsManagerNew rewardsManager { get; set; }
        /// <summary>
        /// Keyed injection: this resolves only from the binding named "Networking", not from an
        /// unnamed INetworking binding.
        /// </summary>
        [Inject("Networking")] public INetworking networking { get; set; }

        // start the judgement wheel
        [Inject] public StartJudgementSkillSelectionSignal startJudgementSkillSelectionSignal { get; set; }
        [Inject] public BattleHighlightSignal battleHighlightSignal { get; set; }
        [Inject] public HideBattleHighlightSignal hideBattleHighlightSignal { get; set; }

        /// <summary>
        /// The framework calls this once injection is done, so every injected member is available
        /// here. The subscriptions come before the closing dispatch of enableUISignal, so EnableUI
        /// is already listening when that signal fires.
        /// </summary>
        public override void OnRegister()
        {
            battleManager.ActivateMinigameEvent += OnActivateMinigame;
            battleManager.UpdateUIEvent += OnUpdateUI;
            battleManager.ExternalGFXEvent += OnBattleUIEvent;
            updateGameSettings.AddListener(OnUpdateGameSettings);

            updateBattleUISignal.AddListener(UpdateUI);
            enableUISignal.AddListener(EnableUI);
            disableUISignal.AddListener(DisableUI);


            minigameResult.AddListener(OnMinigameResult);
            view.loadDialSignal.AddListener(OnLoadDial);
            view.abortBtnSignal.AddListener(OnAbortSignal);
            view.endBtnSignal.AddListener(OnEndSignal);
            view.pauseBtnSignal.AddListener(OnPauseSignal);
            view.speedUpBattleSignal.AddListener(OnSpeedUpSignal);
            view.autoBtnSignal.AddListener(OnAutoSignal);

            standaloneBattleSignal.AddListener(OnStandaloneBattleSignal);
            // start the judgement wheel
            startJudgementSkillSelectionSignal.AddListener(OnSkillJudgementWheelStart);
            view.attackBtnPressedSignal.AddListener(OnViewPressAttack);
            // tutorial highlights
            battleHighlightSignal.AddListener(OnHighlightSignal);
            // This binds the view's own method, so OnRemove must remove the same method group to
            // detach it.
            hideBattleHighlightSignal.AddListener(view.HideTutorialHighlight);

            // Initial fill of the view: settings first, then critter names and avatars,
            // background, and HUD.
            view.OnUpdateGameSettings(gameSettings);
            view.initCritters(battleConfig);
            view.initBG(battleConfig);
            view.initHUD(battleConfig);
            enableUISignal.Dispatch();

            // Rewards are wired into achievements only while connected; OnRemove checks the same
            // condition before unsetting.
            if (networking.isConnected && apm != null)
            {
                apm.SetBattleRewardsManager(rewardsManager);
            }
        }

        private void UpdateUI()
        {
            view.initCritters(battleConfig);
        }

        private void EnableUI()
        {
            view.EnableButtons();
        }

        private void DisableUI()
        {
            view.DisableButtons();
        }

        /// <summary>
        /// Maps string event names from the battle manager to effects. Each name is tested in its
        /// own if, so a known name runs only its branch and an unknown name does nothing; a null
        /// type throws on the first Equals.
        /// </summary>
        private void OnBattleUIEvent(string type)
        {
            if (type.Equals("CAMERA_SHAKE"))
            {
                view.ShakeBG();
            }

            if (type.Equals("LEFT_EVADE"))
            {
                view.SpawnMissText(battleManager.assetManager, view.leftCrittStartPos);
            }

            if (type.Equals("RIGHT_EVADE"))
            {
                view.SpawnMissText(battleManager.assetManager, view.rightCrittStartPos);
            }

            // Left criticals spawn at leftCritSpawn, while right ones spawn at the right critter's
            // start position and pass isRight as true.
            if (type.Equals("CRITICAL_LEFT"))
            {
                view.SpawnCriticalText(view.leftCritSpawn, false);
            }
            if (type.Equals("CRITICAL_RIGHT"))
            {
                view.SpawnCriticalText(view.rightCrittStartPos, true);
            }
        }

        /// <summary>
        /// Mirror of OnRegister. Every listener added there needs its removal here, or handlers
        /// keep firing after this mediator is gone.
        /// </summary>
        public override void OnRemove()
        {
            battleManager.ActivateMinigameEvent -= OnActivateMinigame;
            battleManager.UpdateUIEvent -= OnUpdateUI;
            battleManager.ExternalGFXEvent -= OnBattleUIEvent;
            updateGameSettings.RemoveListener(OnUpdateGameSettings);

            updateBattleUISignal.RemoveListener(UpdateUI);
            enableUISignal.RemoveListener(EnableUI);
            disableUISignal.RemoveListener(DisableUI);

            minigameResult.RemoveListener(OnMinigameResult);
            view.loadDialSignal.RemoveListener(OnLoadDial);
            view.abortBtnSignal.RemoveListener(OnAbortSignal);
            view.endBtnSignal.RemoveListener(OnEndSignal);
            view.pauseBtnSignal.RemoveListener(OnPauseSignal);
            view.speedUpBattleSignal.RemoveListener(OnSpeedUpSignal);
            view.autoBtnSignal.RemoveListener(OnAutoSignal);

            standaloneBattleSignal.RemoveListener(OnStandaloneBattleSignal);
            // start the judgement wheel
            startJudgementSkillSelectionSignal.RemoveListener(OnSkillJudgementWheelStart);
            view.attackBtnPressedSignal.RemoveListener(OnViewPressAttack);
            // tutorial highlights
            battleHighlightSignal.RemoveListener(OnHighlightSignal);
            hideBattleHighlightSignal.RemoveListener(view.HideTutorialHighlight);

            if (networking.isConnected && apm != null)
            {
                apm.UnsetBattleRewardsManager();
            }
        }

        private void OnHighlightSignal (string highlightTarget) {
            view.OnHighlightSignal(highlightTarget);
        }

        /// <summary>
        /// Leaves the battle by dispatching a transition to the "ui_hub" scene, with false as the
        /// second argument.
        /// </summary>
        private void OnAbortSignal()
        {
            enterSceneTransition.Dispatch("ui_hub", false);
        }

        /// <summary>
        /// Unloads any open minigame first, then fast-forwards unless the manager reports both
        /// fast-forwarding and a running minigame at once.
        /// </summary>
        private void OnEndSignal()
        {
            view.UnloadMinigame();
            /*
                Cause when player is watching the league battle and press the ? button it will crash
                Cause: battle manager is try to mass a invalid status:Concede,Draw,Narration ...
	            Map the button with ffwd logic
            */
            if (!battleManager.isFastForwarding || !battleManager.isMinigameRunning)
            {
                battleManager.FastForwardBattle();
            }
        }

        private void OnPauseSignal()
        {
            battleManager.TogglePauseBattle();
        }

        /// <summary>
        /// Pauses before loading, so the battle stays frozen until OnMinigameResult resumes it.
        /// LoadMinigame runs as a coroutine because it waits one frame before dispatching the dial
        /// type.
        /// </summary>
        private void OnActivateMinigame(BATTLE_DIAL_TYPE type)
        {
            battleManager.PauseBattle();
            StartCoroutine(view.LoadMinigame(battleManager.assetManager, type, this.battleManager));
        }

        /// <summary>
        /// Reached one frame after LoadMinigame creates the minigame. The type is stored for
        /// OnMinigameResult and then forwarded on loadDial.
        /// </summary>
        private void OnLoadDial(BATTLE_DIAL_TYPE type)
        {
            this.dialType = type;
            loadDial.Dispatch(type);
        }

        /// <summary>
        /// After the manager changes speed, the label follows Time.timeScale. At 1 the label is
        /// cleared; otherwise it shows the factor, so a scale of 2 shows "2X".
        /// </summary>
        private void OnSpeedUpSignal()
        {
            battleManager.SpeedUpBattle();;
            if (Time.timeScale == 1f)
            {
                this.view.HideSpeedUpLabel();
            }
            else
            {
                this.view.DisplaySpeedUpLabel();
            }
        }

        private void OnAutoSignal(bool turnAutoOn)
        {
            battleManager.SetAutoBattle(turnAutoOn);
        }

        /// <summary>
        /// Any positive result counts as a hit or block, and zero or negative counts as a miss; for
        /// example, result 1 with dialType EVASION calls OnEvade(true). Skill select passes the raw
        /// result instead. Other dial types reach no case, but the battle is still resumed, the
        /// minigame unloaded and the UI re-enabled.
        /// </summary>
        private void OnMinigameResult(int result)
        {
            battleManager.ResumeBattle();
            bool hitOrBlock = false;

            if (result > 0)
            {
                hitOrBlock = true;
            }

            view.UnloadMinigame();
            switch (this.dialType)
            {
                case BATTLE_DIAL_TYPE.CRITICAL:
                    battleManager.OnCrit(hitOrBlock);
                    break;
                case BATTLE_DIAL_TYPE.EVASION:
                    battleManager.OnEvade(hitOrBlock);
                    break;
                case BATTLE_DIAL_TYPE.SKILL_SELECT:
                    battleManager.OnMinigameSkillSelect(result);
                    break;
            }

            enableUISignal.Dispatch();
        }

        private void OnUpdateUI()
        {
            view.UpdateUI(battleManager);
        }

        private void OnUpdateGameSettings()
        {
            view.OnUpdateGameSettings(gameSettings);
        }

        private void OnStandaloneBattleSignal()
        {
            view.initBG(battleConfig);
        }

        // the judgement wheel starts
        private void OnSkillJudgementWheelStart()
        {
            view.ShowAttackButton();
        }

        /// <summary>
        /// Asks the manager to start a skill select minigame. The view has already hidden the
        /// attack button in OnPressAttack before dispatching the signal that lands here.
        /// </summary>
        private void OnViewPressAttack()
        {
            battleManager.DispatchMinigameStartEvent(BATTLE_DIAL_TYPE.SKILL_SELECT);
        }

        /// <summary>
        /// Unity calls this every frame. In standalone battles the H key flips the static showHUD
        /// flag, and initHUD then applies that flag to the HUD camera.
        /// </summary>
        private void Update()
        {
            // the battleConfig may not be set, so check before use
            if( battleManager != null && battleManager.battleConfig != null && battleManager.battleConfig.battleType == BATTLE_TYPE.STANDALONE)
            {
                if (Input.GetKeyDown(KeyCode.H))
                {
                    StandaloneBattleManager.showHUD = !StandaloneBattleManager.showHUD;
                    view.initHUD(battleConfig);
                }
            }
        }
    }
}
