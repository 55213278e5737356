/*
 * View for the remove button on a critter-select grid item. A click logs a message and dispatches
 * the parameterless removeSelectedCritter signal, and init ignores the services it is given.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;



namespace zalsario
{
    public class QuestCritterSelectGridItemRemoveView : View
    {
        public Signal removeSelectedCritter = new Signal();

        internal void init(IQuestConfig questConfig, IQuestManager questManager, IPlayer player, IQuestAssetManager assetManager)
        {
        }

        public void OnClickRemove()
        {
            Debug.Log("removing selected critter");
            removeSelectedCritter.Dispatch();
        }
    }
}
