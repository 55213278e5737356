/*
 * Creates the in-game ads UI by instantiating the "ui_ingame_ads" prefab from Resources and
 * parenting it under the context view.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace zalsario
{
	public class LoadIngameAdsCommand : strange.extensions.command.impl.Command
	{
		[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView {get;set;}

		public override void Execute()
		{
			LoadIngameAds ();
		}

		private void LoadIngameAds()
		{
			GameObject go = null;
			go = (GameObject)Object.Instantiate(Resources.Load<GameObject>("ui_ingame_ads"));

			// Setting transform.parent keeps the world position, so the prefab keeps its own
			// placement under the context view.
			go.transform.parent = contextView.transform;

		}
	}
}
