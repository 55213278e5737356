/*
 * Serves as the Unity entry point for the bestiary scene: on Start it creates a BestiaryContext,
 * passing this component as the context view.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.signal.impl;
using JsonFx.Json;
using System.Xml.Serialization;

namespace zalsario 
{
    public class BestiaryBootstrap : ContextView
    {
        void Start() {
            context = new BestiaryContext(this);
        }
    }
}
