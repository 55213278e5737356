/*
 * When executed, this command only dispatches the injected game-screen touch signal.
 */
using strange.extensions.command.impl;
using UnityEngine;

namespace zalsario
{
    public class LoadGameScreenFromDailyReward : Command 
    {
        [Inject]
        public GameScreenTouchSignal gameScreenTouch { get; set; }

        public LoadGameScreenFromDailyReward()
        {
        
        }

        public override void Execute()
        {
            gameScreenTouch.Dispatch();
        }
    }
}
