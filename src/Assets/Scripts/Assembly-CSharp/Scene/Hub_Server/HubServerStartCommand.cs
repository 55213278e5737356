/*
 * Runs when StartSignal fires. If the settings model has no previous context recorded (null or
 * empty), it dispatches LoadSubContextSignal with "ui_hub". Otherwise it does nothing.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;

namespace zalsario
{
    public class HubServerStartCommand : Command
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView
        {
            get;
            set;
        }

        [Inject]
        public LoadSubContextSignal loadContextSignal
        {
            get;
            set;
        }

        [Inject]
        public IGameSettingsModel gameSettingsModel
        {
            get;
            set;
        }

        public override void Execute()
        {
            if (string.IsNullOrEmpty(gameSettingsModel.previousContext))
            {
                loadContextSignal.Dispatch("ui_hub");
            }
        }


    }
}
