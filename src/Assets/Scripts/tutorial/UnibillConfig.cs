/*
 * Sets up Unibill in-app billing and turns its purchase results into RubyBuySignalSuccess
 * dispatches. InitUnibill checks that the inventory resource loads, attaches this class's handlers
 * to the static Unibiller events, clears isInitialized and starts Unibiller; onBillerReady sets
 * the flag once the biller answers. Callers can add their own ready listeners through
 * SubscribeUnibillerReady. A completed purchase dispatches true with "success"; a failure
 * dispatches false with a connection message and, while the biller is not initialised, also a
 * restart message and a new Initialise call.
 */
using UnityEngine;
using Unibill;
using Unibill.Impl;
using System;

using UnityEngine.UI;

	namespace zalsario{
		public class UnibillConfig : IUnibillConfig{
			public UnibillConfig(){}

			/// <summary>
			/// Filled by injection; both purchase handlers dispatch on it, so it must be set before
			/// any purchase event arrives.
			/// </summary>
			[Inject]
			public RubyBuySignalSuccess rubyBuySignalSuccess{get;set;}
			
			#region IUnibillConfig implementation
			public bool isInitialized{get;set;}
			public void InitUnibill ()
			{
				Debug.Log("=========INIT UNIBILL=========");
				// When the inventory resource is missing, no handler is attached and isInitialized
				// keeps its default of false.
				if(Resources.Load("unibillInventory.json")==null) {
					Debug.LogError("You must define your purchasable inventory within the inventory editor!");
					return;
				}
				
	        	Unibiller.onBillerReady 		    += this.onBillerReady;
				Unibiller.onTransactionsRestored 	+= this.onTransactionsRestored;
				Unibiller.onPurchaseFailed			+= this.onFailed;
				Unibiller.onPurchaseCompleteEvent 	+= this.onPurchased;
				// Cleared before Initialise so that a ready callback raised during or after that
				// call is what sets it to true.
				isInitialized = false;
				Unibiller.Initialise();
			}
			
			public void SubscribeUnibillerReady (Action<UnibillState> unibillerReady)
			{
				Unibiller.onBillerReady += unibillerReady;
			}
			
			public void UnSubscribeUnibillerReady(Action<UnibillState> unibillerReady){
			
				Unibiller.onBillerReady -= unibillerReady;
			}
			#endregion

			void onBillerReady (UnibillState state) {
				isInitialized = true;
				Debug.Log("onBillerReady:" + state);
				Debug.Log("onBillerReady:" + state);
				
			}
			
			void onTransactionsRestored (bool success) {
				Debug.Log("Transactions restored.");
			}
			
			void onPurchased(PurchaseEvent e) {
				
				rubyBuySignalSuccess.Dispatch(true, "success");
				
				Debug.Log("Purchase OK: " + e.PurchasedItem.Id);
				Debug.Log(string.Format("{0} has now been purchased {1} times.",e.PurchasedItem.name,
				                        Unibiller.GetPurchaseCount(e.PurchasedItem)));

			}
			
			void onFailed(PurchaseFailedEvent e) {
				rubyBuySignalSuccess.Dispatch(false, "Check your internet connection.");
				
				
				
				// A failure can therefore dispatch twice: first the connection message, then a
				// restart message chosen by Networking.CorporateSettings, after which
				// initialisation is retried.
				if(!Unibiller.Initialised){
					if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO){
						rubyBuySignalSuccess.Dispatch(false, "Biller not initialized. Resart Creature Camp");
					}
					else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX){
						rubyBuySignalSuccess.Dispatch(false, "Biller not initialized. Resart AniMonsters");
					}
					else{
						rubyBuySignalSuccess.Dispatch(false, "Biller not initialized. Resart Critter Camp");
					}
					Unibiller.Initialise();
				}
				
				
				Debug.Log("Purchase failed: " + e.PurchasedItem.Id);
				Debug.Log(e.Reason);
				
			}
			
			
			
		}
	}
