/*
 * Holds a battle's rewards; the rewards manager reads each items row as an id and quantity and
 * passes each eventItems row straight to AddItem.
 */
using UnityEngine;

namespace zalsario
{
	public class BattleRewards : IBattleRewards
	{
		public BattleRewards ()
		{}

		public int exp{get;set;}
		public int coins {get;set;}
		public int rubies {get;set;}
		public string[] newCritters {get;set;}
		public int[] critterTokens{ get; set; }
		public int[][] items {get;set;}
		public int[][] droppableItems {get;set;}
		//events
		public string[][] eventItems {get;set;} // Item data (type, id, qty)
		public string[][] eventDrops {get;set;}
		
	}
}
