/*
 * Shows the battle result screen and sends the battle on to its end signal once the screen closes.
 * On register, the mediator finds the critter on the player's side and has the view show the win
 * or lose panel. A win also adds achievement progress through the view's youWinSignal. When the
 * view reports that its closing tween has ended, quest battles dispatch either the victory or the
 * loss end signal. Under one corporate setting, a subscribed and registered user is first asked
 * about a mystery box through the plugin singleton. The time scale is set back to 1 both on
 * register and on remove.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using zalsario;
using strange.extensions.signal.impl;

namespace zalsario
{
    public class BattleVIctoryUIMediator : Mediator
    {
        [Inject]
        public BattleVictoryUIView view { get; set; }

        [Inject]
        public IBattleManager battleManager { get; set; }

        [Inject]
        public BattleEndTweenSignal battleEndTweenSignal { get; set; }

        [Inject]
        public ShowWinLoseSignal showWinLose { get; set; }

        [Inject]
        public EndBattleVictorySignal endBattleVictorySignal { get; set; }

        [Inject]
        public EndBattleLossSignal endBattleLossSignal { get; set; }

        [Inject]
        public IPlayeraAchievementsManager apm { get; set; }

        [Inject]
        public IBattleConfig battleConfig { get; set; }

        [Inject]
        public IQuestManager questManager { get; set; }

        public override void OnRegister()
        {
            // This listener has to be added before DisplayWin below is called, because DisplayWin
            // dispatches youWinSignal at once; a listener added afterwards would miss the win and
            // skip the achievement updates.
            view.youWinSignal.AddListener(YouWin);

            // The winner flag is read from the player's own critter: the left one when
            // isPlayerOnLeftSide is true, otherwise the right one. For example, a player on the
            // right whose right critter has isWinner false sees the lose panel.
            if(battleManager.battleConfig.isPlayerOnLeftSide)
            {
                if(battleManager.battleCritterLeft.isWinner)
                {
                    view.DisplayWin();
                }
                else
                {
                    view.DisplayLose();
                }
            }
            else if(battleManager.battleCritterRight.isWinner)
            {
                view.DisplayWin();
            }
            else
            {
                view.DisplayLose();
            }

            // The view fires endTweenSignal from OnFinishTween, just before it destroys its own
            // GameObject.
            view.endTweenSignal.AddListener(EndTween);
            battleManager.SetTimeScale(1.0f);
        }

        /// <summary>
        /// Each win that is displayed adds 1 to both the battle-count and the finish-quest
        /// achievement dependencies, whatever the battle type.
        /// </summary>
        void YouWin()
        {
            apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.BATTLE_COUNT, 1);
            apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.FINISH_QUEST, 1);
        }

        void EndTween()
        {
            // Only quest battles go on to an end signal here; for other battle types this handler
            // dispatches nothing. The type comes from the injected battleConfig, while the status
            // below comes from battleManager.battleConfig.
            if(battleConfig.battleType == BATTLE_TYPE.QUEST) //check if story battle
            {
                // The status must equal the exact string "victory". Any other value, null
                // included, takes the loss branch.
                if(battleManager.battleConfig.battleStatus == "victory")
                {
                    if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA)
                    {
                        // Here the victory is deferred: NoRealWorldPrize is subscribed to
                        // OnPrizeFalse and dispatches the victory signal only when the plugin
                        // raises that event. A user who is not both subscribed and registered gets
                        // the victory signal immediately.
                        if (LanteviaPluginView.Instance.isSubscribed() && LanteviaPluginView.Instance.isRegistered()) 
                        {
                            LanteviaPluginView.Instance.OnPrizeFalse += NoRealWorldPrize;
                            LanteviaPluginView.Instance.AskForMysteryBox();
                        }
                        else
                        {
                            endBattleVictorySignal.Dispatch();
                        }     
                    }
                    else
                    {
                        endBattleVictorySignal.Dispatch();
                    }
                }
                else
                {
                    endBattleLossSignal.Dispatch();
                }
            }
        }

        /// <summary>
        /// The handler unsubscribes itself before dispatching, so a later OnPrizeFalse cannot end
        /// the battle as a victory a second time.
        /// </summary>
        void NoRealWorldPrize()
        {
            LanteviaPluginView.Instance.OnPrizeFalse -= NoRealWorldPrize;
            endBattleVictorySignal.Dispatch();
        }

        /// <summary>
        /// OnRemove detaches the same two view listeners that OnRegister added and restores the 1.0
        /// time scale again on the way out.
        /// </summary>
        public override void OnRemove()
        {
            view.endTweenSignal.RemoveListener(EndTween);
            view.youWinSignal.RemoveListener(YouWin);
            battleManager.SetTimeScale(1.0f);
        }
    }
}
