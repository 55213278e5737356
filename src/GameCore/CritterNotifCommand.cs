/*
 * When executed, this command instantiates the notification prefab loaded from Resources and
 * parents the new object under the injected context view.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;

namespace zalsario
{
	public class CritterNotifCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView{ get; set; }
		
		GameObject critterWindow;		
		
		public override void Execute ()
		{
			critterWindow = (GameObject)GameObject.Instantiate(Resources.Load("ui_notification_ngui"));
			critterWindow.transform.parent = contextView.transform;
		}
	}
}
