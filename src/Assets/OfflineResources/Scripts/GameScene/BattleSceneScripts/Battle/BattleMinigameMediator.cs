/*
 * Links the minigame view to LoadBattleMinigameDialSignal. On registration it starts listening and
 * hides the view's labels through init, then passes each signalled dial type on to view.OnLoadDial
 * until removal.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario {
    public class BattleMinigameMediator : Mediator {
        [Inject]
        public BattleMinigameView view{ get; set; }
        [Inject]
        public LoadBattleMinigameDialSignal loadDial { get; set; }

        public override void OnRegister(){
            loadDial.AddListener(OnLoadDial);
            
            view.init();
        }
        public override void OnRemove(){
            loadDial.RemoveListener(OnLoadDial);
        }

        private void OnLoadDial(BATTLE_DIAL_TYPE dialType){
            view.OnLoadDial(dialType);
        }
    }
}
