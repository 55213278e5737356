/*
 * View whose OnClickLoginFB dispatches loginFBSignal, reaching whatever listener the mediator
 * registered; init and Update have empty bodies.
 */
using UnityEngine;

namespace zalsario
{
	public class LoginFBView : strange.extensions.mediation.impl.View
	{
		[Inject
			("Networking")]
		public INetworking networking{ get; set; }

		public UIButton loginFBBtn;

		internal strange.extensions.signal.impl.Signal loginFBSignal = new strange.extensions.signal.impl.Signal();

		internal void init()
		{
		}

		public void Update()
		{

		}

		public void OnClickLoginFB()
		{
			loginFBSignal.Dispatch();
		}

	}

} // namespace
