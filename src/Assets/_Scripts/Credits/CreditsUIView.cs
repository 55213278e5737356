/*
 * Credits page view that destroys its own game object, either at once through HideCredits or three
 * seconds after StartHide. LoadCreditsCommand instantiates the credits prefab from Resources under
 * the context view.
 */
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

using System.Collections;

using zalsario;

namespace zalsario{

    public class CreditsUIView : View 
    {
        protected override void Awake()
        {
            base.Awake();          
        }

        protected override void Start()
        {
            base.Start();            
        }

        public void StartHide()
        {
            // Starting the coroutine by name lets StopCoroutine("HideDelay") cancel it. If the
            // object is destroyed first, the delay ends with it.
            StartCoroutine("HideDelay");
        }

        IEnumerator HideDelay()
        {
            yield return new WaitForSeconds(3.0f);
            HideCredits();
        }

        public void HideCredits()
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    public class LoadCreditsCommand : Command 
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        public override void Execute()
        {    
            // Same load-then-parent pattern as the other page commands, using the ui_credits_ngui
            // prefab.
            GameObject m = GameObject.Instantiate(Resources.Load<GameObject>("ui_credits_ngui")) as GameObject;            
            m.transform.parent = this.contextView.transform;
        }
    }
}
