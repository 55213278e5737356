/*
 * Plays clips chosen from sfx by the sound enum's integer value on one of two audio sources, and
 * copies the settings' effects volume onto soundeff every frame.
 */
using strange.extensions.mediation.impl;
using UnityEngine.UI;
using UnityEngine;

namespace zalsario {
    public class SoundView : View {

		[Inject]
		public IGameSettingsModel gameSettings { get; set;}

        public AudioSource soundeff;
        public AudioSource gfx;
        public AudioClip[] sfx;

        // Private Methods ____________________________________________________
        internal void PlaySound(SOUND_TYPES soundType)
        {
            int tempIndex = (int) soundType;

            // Values 0 and 1 play on soundeff, whose volume follows sfxVolume; higher values use
            // gfx, e.g. value 3 plays sfx[3] on gfx. The value must index into sfx.
            if (tempIndex<2) {
                soundeff.Stop ();
                soundeff.clip = sfx [tempIndex];
                soundeff.Play ();
            } else {
                gfx.Stop();
                gfx.clip = sfx[tempIndex];
                gfx.Play();
            }
        }


        private void Update()
        {
            // Skips the volume copy until the settings have been injected.
            if (gameSettings != null) {
                soundeff.volume = gameSettings.sfxVolume;
            }
        }

    }
}
