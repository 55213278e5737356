/*
 * Unity entry point for the shop scene; on Start it creates a ShopContext for this view.
 */
using UnityEngine;

using strange.extensions.context.impl;
using zalsario;

namespace zalsario {
	public class ShopBootstrap : ContextView {
		
			void Start() {
				context = new ShopContext(this);
			}
		}
}
