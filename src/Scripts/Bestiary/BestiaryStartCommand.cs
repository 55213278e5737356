/*
 * Runs as the command bound to StartSignal in BestiaryContext. It receives the context view
 * GameObject by injection, but both its constructor and Execute are empty, so starting that
 * context does no work here.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.signal.impl;
using JsonFx.Json;
using System.Xml.Serialization;

namespace zalsario
{
    public class BestiaryStartCommand : Command
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        public BestiaryStartCommand()
        {

        }

        public override void Execute()
        {

        }
    }
}
