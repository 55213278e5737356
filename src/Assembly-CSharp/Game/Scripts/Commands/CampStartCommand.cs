/*
 * Runs when StartSignal fires in the camp context: if the injected player has no active critter
 * (negative index) but owns at least one, it selects the first; otherwise the index is left as it
 * is.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace zalsario
{
    public class CampStartCommand : Command
    {
		[Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject] 
        public IGameSettingsModel gameSettingsModel { get; set; }

        [Inject]
        public IPlayer player { get; set; }

        public override void Execute ()
        {
			if (player.activeCritterIndex < 0) {
				if (player.critters.Length > 0) {
					player.activeCritterIndex = 0;
				}
			} else {
				
			}
        }
    }
}
