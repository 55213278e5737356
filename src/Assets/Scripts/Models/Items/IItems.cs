/*
 * Describes a shop item, its currency and three actions. It can be bought in some amount, used on
 * the player, or used on a critter, and each action returns an IPlayer. The file also declares the
 * kinds of illness.
 */
using UnityEngine;
namespace zalsario {
	public interface IItems
	{
		string itemType { get; set; }		
		int id { get; set; }
		string itemName { get; set; }
		float price { get; set; }
		string title { get; set; }
		string description { get; set; }
		string iconName { get; set; }
		string itemInfo { get; set; }
		ITEM_CURRENCY currencyUsed { get; set; }

		string GetCurrencyIcon ();

		IPlayer BuyItem (IPlayer player, int amount);
		IPlayer UseItemOnPlayer (IPlayer player);
		IPlayer UseItemOnCritter(IPlayer player);
	}
	
	/// <summary>
	/// NONE is the first member, so it is the enum's default value. The trailing comments give
	/// other names for several of the illnesses.
	/// </summary>
	public enum ILLNESS_TYPE {
		NONE, 
		PNEUMONIA, // malaria
		CONSUMPTION, // Tuberculosisis
		MEASLES, // Tick-Flu
		SEPSIS, // Tick-Fever
		DYSENTERY, //Dysentery
		ERGOTISM, // Trench Foot
		PLAGUE, // Bubonic Plague
		SMALLPOX, //Flesh Rot
		LUPUS, // Scarlatina
		INFLUENZA, // Pontiac Flu
		BADMANNERS, ANXIOUS, UNHYGENIC, IMPAIRED, DISSORIENTED, DEPRESSED
	};
	
}
