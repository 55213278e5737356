/*
 * Creates the BattleCritterContext when this view starts and passes itself in as the context's
 * view.
 */
using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario {
    public class BattleCritterBootstrap : ContextView
    {
        void Start()
        {
            context = new BattleCritterContext(this);
        }
    }
}
