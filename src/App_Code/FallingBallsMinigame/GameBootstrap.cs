/*
 * Creates the GameContext in Awake, starting binding for this scene.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario{
	public class GameBootstrap : ContextView {

		void Awake () {
			 
			context = new GameContext(this);
		}

	}
}
