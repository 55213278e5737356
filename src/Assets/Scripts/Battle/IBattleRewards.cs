/*
 * Holds one battle's rewards: experience, coins, rubies, new critters, critter tokens, and nested
 * arrays of items, droppable items and event drops.
 */
using UnityEngine;
namespace zalsario {
	public interface IBattleRewards
	{
		int exp{ get; set; }
		int coins {get; set; }
		int rubies { get; set; }
		
		string[] newCritters { get; set; }
		int[] critterTokens { get; set; }
		int [][] items { get; set; }
		int [][] droppableItems { get; set; }
		string[][] eventItems { get; set; }
		string[][] eventDrops { get; set; }
	}
}
