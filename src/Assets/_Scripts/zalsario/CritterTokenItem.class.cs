/*
 * Base class for critter tokens. It holds the shared item properties and sets itemType to "token"
 * so that purchases are recorded under that type. Purchase and use must be supplied by each
 * subclass. Using a token on a critter is a logged no-op.
 */
using UnityEngine;
using System;
using zalsario;

namespace zalsario{
	public class CritterTokenItem : IItems {

		public CritterTokenItem(){
			this.itemType = "token";
		}

		// Properties		
		public string itemType
		{
			set; get;
		}		

		public int id
		{
			set; get;
		}

		public string itemName
		{
			set; get;
		}
		
		public float price
		{
			set; get;
		}

		public string title
		{
			set; get;
		}
		
		public string description
		{
			set; get;
		}
		
		public string iconName
		{
			set; get;
		}

		public string itemInfo
		{
			set; get;
		}		

		public ITEM_CURRENCY currencyUsed
		{
			set; get;
		}

		public int effectQuantity
		{
			set; get;
		}

		// Methods
		public string GetCurrencyIcon()
		{
			// Only COIN and RUBY map to an icon; any other currency gives an empty string.
			switch(this.currencyUsed)
			{
			case ITEM_CURRENCY.COIN:
				return "coin-icon";
			case ITEM_CURRENCY.RUBY:
				return "ruby-icon";
			default:
				return string.Empty;
			}
		}

		/// <summary>
		/// Throws, so every concrete token has to override BuyItem and UseItemOnPlayer.
		/// </summary>
		public virtual IPlayer BuyItem (IPlayer player, int amount)
		{
			throw new Exception("BuyItem() for critter token should be overriden");
		}
		
		/// <summary>
		/// Default creates a critter from value 0 and an empty second argument, without attaching
		/// it.
		/// </summary>
		public virtual ICritter CritterBought(){
			return Utilities.CreateCritter(0, string.Empty);
		}

		public virtual IPlayer UseItemOnPlayer( IPlayer player ){					
			throw new Exception("UseItemOnPlayer() for critter token should be overriden");
		}

		/// <summary>
		/// Tokens act only on the player, so this logs and returns the player unchanged.
		/// </summary>
		public virtual IPlayer UseItemOnCritter( IPlayer player ){
			Debug.Log("UseItemOnCritter() not used for critter tokens");
			return player;
		}							
	}
}
