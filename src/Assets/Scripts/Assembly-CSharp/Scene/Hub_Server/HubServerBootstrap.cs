/*
 * Creates the hub server scene's signal context when this object starts.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;

using UnityEngine;

namespace zalsario
{
    public class HubServerBootstrap : ContextView
    {
        void Start()
        {
            context = new HubServerContext(this);
        }
    }
}
