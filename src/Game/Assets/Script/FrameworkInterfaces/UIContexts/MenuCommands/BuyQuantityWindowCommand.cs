/*
 * Opens the buy-quantity window. It instantiates the window prefab from Resources and parents it
 * under the context view. One frame later it dispatches critterBuyItemSignal with the injected
 * price, currency, idx and itemType.
 */
using UnityEngine;
using System.Collections;

using strange.extensions.context.api;
using strange.extensions.command.impl;

namespace zalsario
{
    public class BuyQuantityWindowCommand : Command
    {
        /// <summary>
        /// Holds the window created by LoadQtyWindow until OnLoadQtyWindow parents it.
        /// </summary>
        private GameObject GO;
        
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView {get;set;}

        [Inject]
        public float price { get; set; }
        
        [Inject]    
        public string currency{ get; set; }
        
        [Inject]
        public int idx { get; set; }
        
        [Inject]
        public ITEM_TYPE itemType { get; set; }

        [Inject]
        public IRoutineRunner routineRunner{ get; set; }
        
        [Inject]
        public CritterBuyItemSignal critterBuyItemSignal { get; set; }

        [Inject]
        public IAssetBundleManager assetBundleManager{ get; set; }

        
        public override void Execute()

        {
            routineRunner.StartCoroutine(LoadQtyWindow());
            
            
        }

        protected IEnumerator LoadQtyWindow()
        {
            // The coroutine does all its work before its first yield, so the window exists as soon
            // as Execute returns.
            GO = GameObject.Instantiate(Resources.Load<GameObject>("ui_shop_buy_qty")) as GameObject;

            OnLoadQtyWindow();

            yield break;
        }
        
     
        protected void OnLoadQtyWindow()
        {
            GO.transform.parent = contextView.transform;
            
            routineRunner.StartCoroutine(DispatchItem());

        }

        private IEnumerator DispatchItem()
        {
            // Waiting one frame lets the new window's Start methods run before the signal fires.
            yield return null;
            critterBuyItemSignal.Dispatch(price, currency, idx, itemType);
        }
    }
}
