/*
 * Relays the end of the common scroll's hide and show animations as signals: each public method
 * dispatches one injected signal, so injection must have filled both properties before either
 * method is called.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace zalsario
{
    public class CommonHubScrollEventDispatcher : View
    {
        
        public CommonHubScrollEventDispatcher()
        {
            
        }

        /// <summary>
        /// Dispatched by OnAnimHideFinished.
        /// </summary>
        [Inject]
        public OnCommonScrollHideAnimFinishedSignal onCommonScrollHideAnimFinishedSignal {get; set;}

        /// <summary>
        /// Dispatched by OnAnimShowFinished.
        /// </summary>
        [Inject]
        public OnCommonScrollHideShowFinishedSignal onCommonScrollShowAnimFinishedSignal {get; set;}

        public void OnAnimHideFinished()
        {
            onCommonScrollHideAnimFinishedSignal.Dispatch();
        }

        public void OnAnimShowFinished()
        {
            onCommonScrollShowAnimFinishedSignal.Dispatch();
        }
    }
}
