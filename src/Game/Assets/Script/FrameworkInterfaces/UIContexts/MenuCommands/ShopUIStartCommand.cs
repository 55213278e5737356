/*
 * Builds the shop screen in stages across frames. It signals that loading has begun, then reuses
 * or creates the common UI and the shop UI by tag and parents each under the context view. Along
 * the way it asks the assistant UI to load and adds a shop machine UI under two corporate
 * settings. Last, it signals that loading is finished.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.context.api;
using strange.extensions.command.impl;

namespace zalsario
{
    public class ShopUIStartCommand : Command
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public LoadAssistantUISignal loadAssistantUI { get; set; }
        
        [Inject]
        public IRoutineRunner routineRunner { get; set; }
        
        [Inject]
        public IAssetBundleManager assetBundleManager{ get; set; }
        
        [Inject]
        public FinishedLoadingUIContextSignal finishedLoadingUIContext { get; set; }
        
        [Inject]
        public IPlayer player{ get; set; }
        
        
        public override void Execute()
        {
            routineRunner.StartCoroutine(ExecuteInOrder());
        }

        protected IEnumerator ExecuteInOrder()
        {
            // The false/true pair brackets the whole sequence, so listeners see loading start here
            // and end only after every stage.
            finishedLoadingUIContext.Dispatch(false);
            
            // An object already tagged commonui is reused and reparented rather than duplicated;
            // whichever object is used must carry a CommonHubView.
            GameObject GO = GameObject.FindGameObjectWithTag("commonui");
            if (GO == null)
            {
                GO = GameObject.Instantiate(Resources.Load<GameObject>("ui_common_ngui")) as GameObject;			
			}
            
            GO.transform.parent = contextView.transform;   

            GO.GetComponent<CommonHubView>().RemoveCoverForIntro();
            // Each yield defers the next stage to the following frame.
            yield return null;
            //init assistant ui
            loadAssistantUI.Dispatch(contextView.transform);
            
            yield return null;
            
            
            GO = GameObject.FindGameObjectWithTag("ngui");
            if (GO == (null))
            {
                GO = GameObject.Instantiate(Resources.Load<GameObject>("ui_shop_ngui")) as GameObject;
            }
            
            GO.transform.parent = contextView.transform;
            
            yield return null;


            // Only these two settings get the extra machine UI, which is initialized right after
            // parenting.
            if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX ||
			    Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				GameObject newGO = GameObject.Instantiate(Resources.Load<GameObject>("NewUI/ShopMachineUI")) as GameObject;			
				newGO.transform.parent = contextView.transform;
				
				newGO.GetComponent<ShopMachineUIView>().Init();
			}

            finishedLoadingUIContext.Dispatch(true);

            Debug.Log("SHOP UI LOADED");
        
        }
    }
}
