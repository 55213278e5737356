/*
 * Unity's Start builds a ShopUIContext with this view as its root.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario
{
    public class ShopUIBootstrap : ContextView
    {
        void Start()
        {
            context = new ShopUIContext(this);
        }
    }
}
