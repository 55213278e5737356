/*
 * Starts the camp scene's StrangeIoC setup by creating a CampContext for this view in Start.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario
{
    public class CampBootstrap : ContextView
    {
        void Start ()
        {
            context = new CampContext(this);
        }
    }
}
