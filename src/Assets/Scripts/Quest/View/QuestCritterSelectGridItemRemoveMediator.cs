/*
 * Once registered, this mediator hands the critter-select remove view the injected quest config,
 * quest manager, player and asset manager through the view's init; removal does no cleanup.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using strange.extensions.implicitBind;
using strange.extensions.signal.impl;

namespace zalsario
{
    public class QuestCritterSelectGridItemRemoveMediator : Mediator
    {
        [Inject]
        public QuestCritterSelectGridItemRemoveView view { get; set; }
        [Inject]
        public IQuestAssetManager assetManager { get; set; }
        [Inject]
        public IQuestManager questManager { get; set; }
        [Inject]
        public IQuestConfig questConfig { get; set; }
        [Inject]
        public IPlayer player { get; set; }
       
        public override void OnRegister()
        {
            // Strange injects all properties before OnRegister runs, so the view receives the
            // filled-in references here.
            view.init(questConfig, questManager, player, assetManager);
        }

        public override void OnRemove()
        {
        }
    }
}
