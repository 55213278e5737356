/*
 * Serves as the Unity entry point for the bestiary UI scene: on Start it builds a
 * BestiaryUIContext on this component. That context's StartSignal binding then runs
 * BestiaryUIStartCommand.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.signal.impl;
using JsonFx.Json;
using System.Xml.Serialization;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.impl;


namespace zalsario
{
    public class BestiaryUIBootstrap : ContextView
    {
        void Start() {
            context = new BestiaryUIContext(this);
        }
    }
}
