/*
 * Subtracts the injected amount from the injected player's PvP points through the player model,
 * then dispatches the player-data-updated signal so listeners can refresh.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;

namespace zalsario
{
	public class ReducePPCommand : Command {
		#region INJECTIONS
		[Inject] public PlayerDataUpdatedSignal playerDataUpdated{ get; set;}
		[Inject] public IPlayer player{ get; set; }
		[Inject] public int val{ get; set; }
		#endregion

		#region CONSTRUCTOR/COMMANDING
		public override void Execute ()
		{
			player.ReducePvpPoints(val);
			playerDataUpdated.Dispatch();
		}
		#endregion
		
	}
}
