/*
 * Opens the shop window for the injected category. The object tagged "shopui" is reused or the
 * prefab instantiated, its heading is set, it is parented under the context view, and a frame
 * later the selected-item signal carries the category. Critter categories get a heading chosen by
 * corporate setting. OnUnibillerReady unsubscribes itself and reloads the window on any
 * non-critical state, and re-initialises billing on a critical error.
 */
using Unibill;
using UnityEngine;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

using strange.extensions.context.api;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;

using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;

using com.shephertz.app42.paas.sdk.csharp.avatar;
using com.shephertz.app42.paas.sdk.csharp.storage;

namespace zalsario
{
	public class LoadShopWindowCommand : Command {
		/// <summary>
		/// Window object shared between LoadShopWindow, which finds or creates it, and
		/// OnLoadShopWindow, which labels and parents it.
		/// </summary>
		GameObject GO;
		
		#region INJECTIONS
		[Inject(ContextKeys.CONTEXT_VIEW)] public GameObject contextView{ get; set; }
		[Inject] public SHOP_ITEMS shopItem{ get; set; }
		[Inject] public SelectedShopItemSignal selectedItem{ get; set; }
		[Inject] public IRoutineRunner routineRunner{ get; set; }
		[Inject] public IAssetBundleManager assetBundleManager { get; set; }

		[Inject] public IUnibillConfig uniBillConfig { get; set; }

		[Inject] public LoadPreloaderSignal loadPreloader { get; set; }
		[Inject] public UnloadPreloaderSignal unloadPreloader { get; set; }
		#endregion

		#region CONSTRUCTOR/COMMANDING
		public override void Execute ()
		{
			routineRunner.StartCoroutine(LoadShopWindow());
		}

		public void OnUnibillerReady (UnibillState state){
			Debug.Log("ON UNIBILLER READY!");
			if (state != UnibillState.CRITICAL_ERROR) {
				unloadPreloader.Dispatch();
				// Unsubscribing before reloading keeps a later ready notification from opening the
				// window again.
				uniBillConfig.UnSubscribeUnibillerReady (OnUnibillerReady);
				routineRunner.StartCoroutine(LoadShopWindow());
			} else {
				uniBillConfig.InitUnibill ();
			}
			
			Debug.Log("onBillerReady:" + state);
		}

		protected IEnumerator LoadShopWindow()
		{
			GO = GameObject.FindGameObjectWithTag("shopui");
			
			if(GO == null)
			{
				GO = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("ui_shop_window_ngui"));
				OnLoadShopWindow();
			}
			else
			{
				OnLoadShopWindow();
			}
			yield break;
		}

		protected void OnLoadShopWindow()
		{
			// Both CRITTER and CRITTERS get a branded label; any other category shows its enum
			// name plus " ITEMS", so a value named FOOD would read "FOOD ITEMS".
			if(shopItem.ToString() == "CRITTER" || shopItem.ToString() == "CRITTERS")
			{
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO){
					GO.GetComponent<ShopWindowView>().shopCategory.text = "CREATURE ITEMS";
				} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX){
					GO.GetComponent<ShopWindowView>().shopCategory.text = "ANIMONSTER ITEMS";
				} else {
					GO.GetComponent<ShopWindowView>().shopCategory.text = "CRITTER ITEMS";
				}
			}
			else
			{
				GO.GetComponent<ShopWindowView>().shopCategory.text = shopItem.ToString() + " ITEMS";
			}

			GO.transform.parent = contextView.transform;

			routineRunner.StartCoroutine(DispatchSignal());
		}

		public IEnumerator DispatchSignal(){
			yield return 1;

			selectedItem.Dispatch(shopItem);
		}
		#endregion

		#region EVENTHANDLING
		#endregion

		#region METHODS
		#endregion
	}
}
