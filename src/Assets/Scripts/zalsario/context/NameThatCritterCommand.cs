/*
 * A command that receives the context's root view object through injection; running it changes no
 * state and dispatches nothing.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;

namespace zalsario
{
	public class NameThatCritterCommand : Command {
		#region INJECTIONS
		[Inject(ContextKeys.CONTEXT_VIEW)] public GameObject contextView{ get; set; }
		#endregion
		
		#region CONSTRUCTOR/COMMANDING
		public override void Execute ()
		{
		}
		#endregion
	}
}
