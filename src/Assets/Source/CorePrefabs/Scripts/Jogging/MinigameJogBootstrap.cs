/*
 * Creates the jog minigame's StrangeIoC context in Awake, with this object as the context view.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace zalsario
{
	public class MinigameJogBootstrap : ContextView
	{

		// Use this for initialization 
		void Awake()
		{
			context = new MinigameJogContext (this);
		}
	}
}
