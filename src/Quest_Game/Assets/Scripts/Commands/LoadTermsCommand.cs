/*
 * Instantiates the terms screen prefab from Resources as a child of the context view. It then sets
 * the screen up for first run or for the settings menu, according to the injected isFirstRun flag.
 * Finally it calls ClickAccept, which destroys the screen's object.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using strange.extensions.context.api;

namespace zalsario
{
	public class LoadTermsCommand : Command {
		
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }
		[Inject]
		public bool isFirstRun { get; set; }

		public override void Execute()
		{
			GameObject go = Object.Instantiate(Resources.Load<GameObject>("ui_terms_ngui")) as GameObject;
			go.transform.parent = contextView.transform;
		
			TermsUIView tuiv = go.GetComponent<TermsUIView>();

			if(isFirstRun) {
				tuiv.RunFirstRun();
			}else {
				tuiv.RunOnSettings();
			}
			tuiv.ClickAccept();
		}
	}
}
