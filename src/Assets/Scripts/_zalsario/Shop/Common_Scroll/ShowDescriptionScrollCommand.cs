/*
 * Loads the description scroll prefab from Resources, places it under the context view and writes
 * the injected description into its CommonScrollView.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace zalsario
{
    public class ShowDescriptionScrollCommand : Command
    {
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {get;set;}

		[Inject]
		public string description {get;set;}

		public override void Execute()
		{
			GameObject prefab = Object.Instantiate(Resources.Load<GameObject>("ui_common_scroll_description")) as GameObject;
			prefab.transform.parent = contextView.transform;
			prefab.GetComponent<CommonScrollView>().SetDescription(description);
		}
    }

}
