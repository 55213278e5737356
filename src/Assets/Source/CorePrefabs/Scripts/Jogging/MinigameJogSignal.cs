/*
 * A signal type with no parameters, bound as a singleton by the jog context.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class MinigameJogSignal : Signal
	{

		public MinigameJogSignal ()
		{
		}
	}
}
