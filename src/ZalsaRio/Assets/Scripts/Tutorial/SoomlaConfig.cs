/*
 * Implements the billing setup interface on the Soomla store. InitUnibill attaches handlers to the
 * static StoreEvents and starts SoomlaStore with ForSoomlaAssets, and the store-ready event sets
 * isInitialized. Item purchases, cancellations and store errors become RubyBuySignalSuccess
 * dispatches, while currency balance changes and billing-support or restore events are only
 * logged. The Unibill ready subscription methods are empty, so readiness shows only through
 * isInitialized, and a private isInitializing flag keeps the handlers from being attached twice.
 */
using Unibill;
using UnityEngine;
using Soomla.Store;
using UnityEngine.UI;
using System;

namespace zalsario{
	// EVENT FOR INIT
	
	public class SoomlaConfig : IUnibillConfig{

		public SoomlaConfig(){}
		
		/// <summary>
		/// Must be injected before any purchase event arrives, since three handlers dispatch on it.
		/// </summary>
		[Inject] 
		public RubyBuySignalSuccess rubyBuySignalSuccess { get; set; }
		
		#region IUnibillConfig implementation
		public bool isInitialized { get; set; }
		/// <summary>
		/// Set when initialisation starts and never cleared in this class, so once InitUnibill has
		/// run, later calls return early whether or not the store became ready.
		/// </summary>
		bool isInitializing{get;set;}
		
		public void InitUnibill ()
		{

			Debug.Log("in InitUnibill");
			
			if (this.isInitialized || isInitializing)
			{
				Debug.LogWarning("Soomla store already initialized!");
				return;
			}
			
			isInitializing = true;
			
			StoreEvents.OnBillingSupported 				+= onBillerSupported;
			StoreEvents.OnBillingNotSupported 			+= onBillerNotSupported;
			StoreEvents.OnRestoreTransactionsFinished 	+= onTransactionsRestored;
			StoreEvents.OnItemPurchased 				+= onItemPurchased;
			StoreEvents.OnCurrencyBalanceChanged 		+= onCurrencyPurchased;
			StoreEvents.OnSoomlaStoreInitialized 		+= onBillerReady;
			StoreEvents.OnMarketPurchaseCancelled 		+= onCancelled;
			StoreEvents.OnUnexpectedErrorInStore 		+= onFailed;
			
			// Cleared before Initialize so that the ready handler sets it during or after that
			// call.
			this.isInitialized = false;
			Soomla.Store.SoomlaStore.Initialize (new ForSoomlaAssets());
		}
		
		/// <summary>
		/// Empty because Soomla readiness is not reported as a UnibillState, so listeners passed
		/// here are never called.
		/// </summary>
		public void SubscribeUnibillerReady (Action<UnibillState> unibillerReady)
		{

		}
		
		public void UnSubscribeUnibillerReady (Action<UnibillState> unibillerReady)
		{
			
		}
		
		void onBillerReady ()
		{
			//not a Untibill Config state.
			this.isInitialized = true;
			Debug.Log("soomla biller ready");
		}
		
		void onBillerSupported()
		{
			Debug.Log("soomla biller supported");
		}
		
		void onBillerNotSupported()
		{
			Debug.Log("soomla biller NOT supported");

		}
		
		void onTransactionsRestored(bool success)
		{
			Debug.Log("Soomla Transactions restored. " + success);
		}
		
		/// <summary>
		/// Dispatches success for any purchased virtual item; resp is only logged.
		/// </summary>
		void onItemPurchased (PurchasableVirtualItem pvi, string resp)
		{
			rubyBuySignalSuccess.Dispatch(true, "success");
			Debug.Log("Soomla Item Purchase OK: " + pvi.ItemId + ", resp: " + resp);
			Debug.Log(string.Format("{0} has now been purchased", pvi.Name));
			
		}
		
		/// <summary>
		/// Balance changes are only logged; no signal is dispatched for currency.
		/// </summary>
		void onCurrencyPurchased (VirtualCurrency vc, int balance, int amountAdded)
		{
			Debug.Log("Soomla Currency Purchase OK: " + vc.ItemId);
			Debug.Log(string.Format("{0} has now been purchased, added {1} to currency, virtual currency now at {2}", vc.Name, amountAdded, balance));

		}
		
		// if the item purchase gets cancelled
		void onCancelled(PurchasableVirtualItem pvi)
		{
			rubyBuySignalSuccess.Dispatch(false, "User Cancelled.");
			Debug.Log("Soomla Purchase cancelled: " + pvi.ItemId);
		}
		
		// if item purchase fails
		void onFailed(string errString)
		{
			rubyBuySignalSuccess.Dispatch(false, "Check your internet connection.");
			
			
			// Before the store is ready, a second failure dispatch follows with a restart message
			// chosen by Networking.CorporateSettings; unlike UnibillConfig, no new initialisation
			// is started here.
			if(!isInitialized){
				if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO){
					rubyBuySignalSuccess.Dispatch(false, "Biller not initialized. Resart Creature Camp");
				}
				else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX){
					rubyBuySignalSuccess.Dispatch(false, "Biller not initialized. Resart AniMonsters");
				}
				else{
					rubyBuySignalSuccess.Dispatch(false, "Biller not initialized. Resart Critter Camp");
				}
			}
			
			
			Debug.Log("Soomla Purchase failed: " + errString);
		}
		#endregion
		
		
		/// <summary>
		/// Detaches every handler that InitUnibill attaches, in the same order.
		/// </summary>
		void OnDestroy(){
			StoreEvents.OnBillingSupported 			-= onBillerSupported;
			StoreEvents.OnBillingNotSupported 			-= onBillerNotSupported;
			StoreEvents.OnRestoreTransactionsFinished 	-= onTransactionsRestored;
			StoreEvents.OnItemPurchased 				-= onItemPurchased;
			StoreEvents.OnCurrencyBalanceChanged 		-= onCurrencyPurchased;
			StoreEvents.OnSoomlaStoreInitialized 		-= onBillerReady;
			StoreEvents.OnMarketPurchaseCancelled 		-= onCancelled;
			StoreEvents.OnUnexpectedErrorInStore 		-= onFailed;
		}
		
		
	}
}
