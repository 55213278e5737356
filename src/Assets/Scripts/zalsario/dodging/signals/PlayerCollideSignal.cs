using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{
	public class PlayerCollideSignal : Signal<Transform>
	{
		public PlayerCollideSignal ()
		{

		}
	}
}
