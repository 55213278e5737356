/*
 * Relays sound-effect signals to the SoundView, playing nothing while effects are turned off in
 * the game settings. OnRegister publishes the injected signal through a static field so code
 * without injection can dispatch it.
 */
using strange.extensions.mediation.impl;

namespace zalsario {
    public class SoundMediator : Mediator {

        [Inject]
        public SoundEffectSignal soundEffect{get;set;}

        [Inject]
        public SoundView view{get;set;}

		[Inject]
		public IGameSettingsModel gameSettings {get;set;}

        public static SoundEffectSignal soundEffectSingleton;

        public override void OnRegister() {
            soundEffectSingleton = soundEffect;
            //onSoundReceive holds functionality
            soundEffect.AddListener (OnSoundReceive);
        }


        public override void OnRemove() {
            // Cleared together with the listener so the static field never points at a signal this
            // mediator no longer handles.
            soundEffectSingleton = null;
            soundEffect.RemoveListener (OnSoundReceive);
        }


        // Private Methods ____________________________________________________
        private void OnSoundReceive(SOUND_TYPES soundy) 
        {
			if(gameSettings.effectsOn) {
            	view.PlaySound (soundy);
			}
        }

    }
}
