/*
 * Runs the feeding screen and its feeding tutorial by joining the injected signals, the assistant
 * dialogs and the FeedUIView. OnRegister builds the view for the active critter with dragging off.
 * When the scene transition ends, dragging is either enabled at once or held back until the
 * tutorial prompt is hidden. Feeding sends the food's deductions to the view, removes one item
 * from the inventory and shows a reaction dialog after one second. If the saved tutorial status is
 * still at the feed-drag step when that dialog hides, the tutorial is marked done. Each assistant
 * HideEvent handler here unsubscribes itself, so it runs once per subscription.
 */
using System.Collections;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace zalsario
{
    public class FeedUIMediator : Mediator
    {
        [Inject] public FeedUIView view { get; set; }
        [Inject] public CritterFedSignal critterFed { get; set; }
        [Inject] public IMinigame minigame { get; set; }
        [Inject] public IPlayer player { get; set; }
        [Inject] public IAssistant assistant { get; set; }
        [Inject] public IGameSettingsModel gameSettings { get; set; }
        [Inject] public ITutorial tutorial { get; set; }
        [Inject] public ShowAssistantSignal showAssistantSignal { get; set; }
        [Inject] public ShowYesNoAssistantSignal showYesNoAssistant { get; set; }
        [Inject] public DisplayItemSignal displayItem { get; set; }
        [Inject] public HideAssistantSignal hideAssistant { get; set; }
        [Inject] public SoundEffectSignal soundEffect { get; set; }
        [Inject] public EnterSceneTransitionSignal enterSceneTransitionSignal { get; set; }
        [Inject] public EnterABSceneTransitionSignal enterABSceneTransitionSignal { get; set; }
        [Inject] public ExitSceneTransitionSignal exitSceneTransition { get; set; }
        [Inject] public EnableAchievementIcon enableAchievement { get; set; }
        [Inject] public UpdateGameSettingsSignal updateGameSettings { get; set; }
        [Inject] public StopDragAnimationSignal stopDragAnimation { get; set; }
        [Inject] public StartDragAnimationSignal startDragAnimation { get; set; }
        /// <summary>
        /// Resolved through the "Networking" named binding rather than any unnamed INetworking
        /// binding.
        /// </summary>
        [Inject("Networking")] public INetworking networking { get; set; }

        /// <summary>
        /// Dragging starts disabled here and is turned on later by OnFinishedLoadingContexts or
        /// OnFeedEnd. AllowFoodDragging has an effect only under the corporate settings that the
        /// view checks.
        /// </summary>
        public override void OnRegister()
        {
            Debug.Log("Feed Ui Mediator");
            critterFed.AddListener(OnCritterFed);
            updateGameSettings.AddListener(OnUpdateGameSettings);
            exitSceneTransition.AddListener(OnFinishedLoadingContexts);

            view.giveFood.AddListener(OnGiveFood);
            view.closeBtnSignal.AddListener(OnCloseBtn);
            stopDragAnimation.AddListener(OnStopDragAnimation);
            startDragAnimation.AddListener(OnStartDragAnimation);

            // This requires activeCritterIndex to be a valid index into player.critters.
            view.init(player.critters[player.activeCritterIndex], player);
            view.AllowFoodDragging(false);
        }

        /// <summary>
        /// Removes exactly the listeners that OnRegister added, one for one.
        /// </summary>
        public override void OnRemove()
        {
            critterFed.RemoveListener(OnCritterFed);
            updateGameSettings.RemoveListener(OnUpdateGameSettings);
            exitSceneTransition.RemoveListener(OnFinishedLoadingContexts);

            view.giveFood.RemoveListener(OnGiveFood);
            view.closeBtnSignal.RemoveListener(OnCloseBtn);
            stopDragAnimation.RemoveListener(OnStopDragAnimation);
            startDragAnimation.RemoveListener(OnStartDragAnimation);
        }

        public void OnGiveFood(int i, int j, int k)
        {
        }

        /// <summary>
        /// Runs on the exit-scene-transition signal, so the tutorial prompt appears only once the
        /// screen has finished loading.
        /// </summary>
        private void OnFinishedLoadingContexts()
        {
            view.OnUpdateGameSettings(gameSettings);            // update with defaults

            if (!gameSettings.isFeedingTutorialFinished)
            {
                OnFeed();
            }
            else
            {
                view.AllowFoodDragging(true);
            }
        }

        private void OnUpdateGameSettings()
        {
            view.OnUpdateGameSettings(gameSettings);
        }

        /// <summary>
        /// The view's own giveFood listener applies the hunger and stress deductions to the
        /// critter. Stopping the hint loop first keeps the drag hint from reappearing over the
        /// feeding feedback.
        /// </summary>
        void OnCritterFed(int id)
        {
            StopCoroutine("LoopDisplayTutorialDrag");
            string idStr = id.ToString();
            Food food = FoodLookup.GetFoodInfoById(id);
            displayItem.Dispatch("empty-plate");
            soundEffect.Dispatch(SOUND_TYPES.FEED_SFX);
            view.giveFood.Dispatch(food.hungerDeductionPoints, food.stressDeductionPoints, id);

            // With exactly one item left, the item is removed under the "food" type and no count
            // refresh is sent. Otherwise it is removed under the food's itemType and UpdateCount
            // runs. Example: a count of 3 leads to RemoveItem(itemType, id, "1"), then the view
            // re-reads the inventory and shows 2.
            if (player.GetItemCountByTypeId("food", idStr) == 1)
            { //if we only have one left
                player.RemoveItem("food", idStr, "1");
            }
            else
            {
                player.RemoveItem(food.itemType, idStr, "1");
                view.UpdateCount.Dispatch();
            }
            // Started by name, like the other coroutines in this class.
            StartCoroutine("FeedAssistant");
        }

        /// <summary>
        /// At the feed-drag tutorial step, closing does not leave the screen. It stops the hint and
        /// shows a "hungry" dialog, and hiding that dialog restarts the hint. At any other status,
        /// closing goes to the camp scene.
        /// </summary>
        void OnCloseBtn()
        {
            // For guest sessions, the tutorial keys are read with GuestData.GuestDataPrefix
            // prepended.
            string networkPrefix = Networking.staticIsGuest ? GuestData.GuestDataPrefix : string.Empty;

            if (PlayerPrefs.GetInt(networkPrefix + "TutorialStatus") == (int)TUTORIAL_STATUS.FEED_DRAG_ASPARAGUS)
            {
                stopDragAnimation.Dispatch();
                assistant.HideEvent += OnTutorialHideAssistant;
                showAssistantSignal.Dispatch(player.critters[player.activeCritterIndex].name + " is hungry.", DIALOGUE_TYPE.WORRIED, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
            }
            else
            {
                enterSceneTransitionSignal.Dispatch("camp", false);
            }
        }

        private void OnStopDragAnimation()
        {
            StopCoroutine("LoopDisplayTutorialDrag");
        }

        /// <summary>
        /// Only the "tutorialDragAsparagus" item starts the hint loop; any other item string is
        /// ignored.
        /// </summary>
        private void OnStartDragAnimation(string item)
        {
            if (item.Equals("tutorialDragAsparagus"))
            {
                StartCoroutine("LoopDisplayTutorialDrag");
            }
        }

        /// <summary>
        /// Unsubscribes before acting, so later assistant hides do not restart the hint.
        /// </summary>
        private void OnTutorialHideAssistant()
        {
            assistant.HideEvent -= OnTutorialHideAssistant;
            hideAssistant.Dispatch();
            startDragAnimation.Dispatch("tutorialDragAsparagus");
        }


        /// <summary>
        /// Delays the reaction dialog by one second after feeding. Two corporate settings share the
        /// happy "Mmm!" line, and every other setting uses the encouraging "has been fed" line.
        /// </summary>
        IEnumerator FeedAssistant()
        {
            yield return new WaitForSeconds(1);
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
                showAssistantSignal.Dispatch("Mmm! " + player.critters[player.activeCritterIndex].name + " liked that!", DIALOGUE_TYPE.HAPPY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
            }
            else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
                showAssistantSignal.Dispatch("Mmm! " + player.critters[player.activeCritterIndex].name + " liked that!", DIALOGUE_TYPE.HAPPY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
            }
            else
            {
                showAssistantSignal.Dispatch(player.critters[player.activeCritterIndex].name + " has been fed.", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
            }
            // Added once per feed. OnFinishFood removes itself, so each reaction dialog's hide
            // runs it once.
            assistant.HideEvent += OnFinishFood;
        }

        /// <summary>
        /// Only the wording of the prompt depends on the corporate setting. Every branch subscribes
        /// OnFeedEnd, which enables dragging when the prompt is hidden.
        /// </summary>
        void OnFeed()
        {
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
            {
                showAssistantSignal.Dispatch("Drag food to your Creature.", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
            }
            else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
            {
                showAssistantSignal.Dispatch("Drag food to your Animonster.", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
            }
            else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
            {
                showAssistantSignal.Dispatch("Drag food to your Critter. Feeding it increases its Fullness.", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
            }
            else
            {
                showAssistantSignal.Dispatch("Drag food to your Critter.", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
            }
            assistant.HideEvent += OnFeedEnd;
        }

        /// <summary>
        /// Hides the prompt, unlocks dragging, then begins the drag hint.
        /// </summary>
        void OnFeedEnd()
        {
            assistant.HideEvent -= OnFeedEnd;
            hideAssistant.Dispatch();
            view.AllowFoodDragging(true);

            StartCoroutine(DisplayTutorialDrag());
        }

        IEnumerator DisplayTutorialDrag()
        {
            // Waits one frame before showing the first hint.
            yield return null;
            displayItem.Dispatch("tutorialDragAsparagus");
            // Started by its name string, because StopCoroutine("LoopDisplayTutorialDrag") in
            // OnCritterFed and OnStopDragAnimation can stop only coroutines that were started by
            // name.
            StartCoroutine("LoopDisplayTutorialDrag");
        }

        /// <summary>
        /// Every 3 seconds, redisplays the hint while UICamera.dragCount is 0 or less, meaning no
        /// drag is in progress. The loop never ends on its own.
        /// </summary>
        IEnumerator LoopDisplayTutorialDrag()
        {
            while (true)
            {
                yield return new WaitForSeconds(3);
                if (UICamera.dragCount <= 0)
                {
                    displayItem.Dispatch("tutorialDragAsparagus");
                }
            }
        }

        /// <summary>
        /// Outside the feed-drag step, this does nothing beyond unsubscribing.
        /// </summary>
        void OnFinishFood()
        {
            assistant.HideEvent -= OnFinishFood;
            string networkPrefix = Networking.staticIsGuest ? GuestData.GuestDataPrefix : string.Empty;

            if (PlayerPrefs.GetInt(networkPrefix + "TutorialStatus") == (int)TUTORIAL_STATUS.FEED_DRAG_ASPARAGUS)
            {
                // The achievement is requested only while connected; nothing here retries it
                // later.
                if (networking.isConnected)
                {
                    networking.EarnAchievement("FinishedFeedTutorial", "ZalsaRioTutorial");
                }
                // Completion is recorded in the settings model, in the prefixed preference and in
                // the tutorial model. The "receivedasparagus" key is written without the guest
                // prefix.
                gameSettings.isFeedingTutorialFinished = true;
                PlayerPrefs.SetInt(networkPrefix + "isFeedingTutorialFinished", 1);
                PlayerPrefs.SetInt("receivedasparagus", 0);
                tutorial.tutorialStatus = TUTORIAL_STATUS.EMPTY;

                PlayerPrefs.SetInt(networkPrefix + "TutorialStatus", (int)TUTORIAL_STATUS.DONE);
                // PlayerPrefs.Save writes the changed preferences to storage before the
                // achievement icon is enabled.
                PlayerPrefs.Save();
                enableAchievement.Dispatch();
            }
        }

    }
}
