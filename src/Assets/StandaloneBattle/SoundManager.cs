using System.Collections.Generic;

using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace zalsario {
    /// <summary>
    /// a sound manager class to manage the playing of all sound effects
    /// A pool of audio sources is used, so that when looping sounds are played, and non-looping sounds can also be playing at the same time
    /// when no available audio source can be found, the next channel in the pool is overwritten
    /// </summary>
    public class SoundManager : ISoundManager
    {
        /// <summary>
        /// InitSoundManager reads this, so Reset and InitSoundManager may run only after injection.
        /// </summary>
        [Inject] public IGameSettingsModel gameSettings { get; set; }

        /// <summary>contains all the loaded sound clips, keyed by their url</summary>
        Dictionary<string, AudioClip> sfxClips = new Dictionary<string, AudioClip>();

        public List<AudioSource> sfxChannels { get; set; }
        public GameObject audioTicker { get; set; }

        public float sfxVolume { get; set; }
        public float bgmVolume { get; set; }

        /// <summary>
        /// Index of the channel picked last; the wrap-around fallback in Play advances from it.
        /// </summary>
        int lastChannelUsed;

        public SoundManager()
        {

        }

        /// <summary>
        /// Fades everything over zero time, then rebuilds the volumes with an empty channel list.
        /// Play throws until CreateSoundChannels runs again.
        /// </summary>
        public void Reset()
        {
            StopAllSounds(0);
            InitSoundManager();
        }

        /// <summary>
        /// Volumes are all-or-nothing: 1 when the setting is on, 0 when it is off.
        /// </summary>
        public void InitSoundManager()
        {
            if (gameSettings.effectsOn)
            {
                sfxVolume = 1;
            }
            else
            {
                sfxVolume = 0;
            }

            if (gameSettings.musicOn)
            {
                bgmVolume = 1;
            }
            else
            {
                bgmVolume = 0;
            }

            sfxChannels = new List<AudioSource>();
        }

        /// <summary>
        /// The array's elements are copied into a new list, replacing any earlier channels.
        /// </summary>
        public void CreateSoundChannels(AudioSource[] sources)
        {
            sfxChannels = new List<AudioSource>(sources);
        }

        /// <summary>
        /// use an asset manager to preload sound effects before minigames start
        /// </summary>
        /// <param name="assetManager">an asset manager holding the loaded sound effects</param>
        public void LoadSounds(IBattleAssetManager assetManager, string[] sfxUrls)
        {
            // Urls missing from the asset manager, and urls already loaded, are skipped. An asset
            // that is not an AudioClip throws InvalidCastException at the cast.
            string key = string.Empty;
            for (int i = 0; i < sfxUrls.Length; i++)
            {
                key = sfxUrls[i];
                if (assetManager.assets.ContainsKey(key) && !sfxClips.ContainsKey(key))
                {
                    sfxClips.Add(key, (AudioClip)assetManager.assets[key]);
                }
            }
        }

		//NOTE: if sfx source, when playing the same sound at the same time, clips will overlap and it will sound distorted
		//which is why we need a pool of sfx audio sources
		//channels should not contain bgm sources, those are played on the main audio listener with a dedicate source
		//by this class, or are played by other objects, NOT by this type of sfx source

		public void Play(string sfxName, bool isLooping, Vector3 sourcePosition)
        {
            // A channel is chosen in three passes: an idle one, then one not set to loop, then the
            // one after the last used. A looping sound is cut only when every channel loops.
            if (sfxChannels.Count == 0)
            {
                throw(new UnityException("can't play sounds, no sound channels were created"));
            }

            if (!sfxClips.ContainsKey(sfxName))
            {
                throw(new UnityException("sound " + sfxName + " was not loaded during preloading"));
            }

            bool foundChannel = false;

            // try a channel that is not playing anything first
            for (int i = 0; i < sfxChannels.Count; i++)
            {
                if (!sfxChannels[i].isPlaying)
                {
                    lastChannelUsed = i;
                    foundChannel = true;
                    break;
                }
            }

            //otherwise, find a channels that isn't set to loop
            if (!foundChannel)
            {
                for (int i = 0; i < sfxChannels.Count; i++)
                {
                    if (!sfxChannels[i].loop)
                    {
                        lastChannelUsed = i;
                        foundChannel = true;
                        break;
                    }
                }
            }

            //otherwise, overwrite oldest/next channel on the list
            if (!foundChannel)
            {
                // With 4 channels and lastChannelUsed at 3, this wraps to 0.
                lastChannelUsed = (lastChannelUsed + 1) % sfxChannels.Count;
                foundChannel = true;
            }

			//place the audio source at the given position
			sfxChannels[lastChannelUsed].gameObject.transform.position = sourcePosition;

            sfxChannels[lastChannelUsed].clip = sfxClips[sfxName];
            sfxChannels[lastChannelUsed].loop = isLooping;
            // Volume is copied in at play time, so a later change to sfxVolume does not reach a
            // channel already playing.
            sfxChannels[lastChannelUsed].volume = sfxVolume;
            sfxChannels[lastChannelUsed].Play();
        }

        /// <summary>
        /// Names that were never loaded are ignored. Every playing channel holding this clip fades,
        /// not just the first.
        /// </summary>
        public void Stop(string sfxName, float fadeOutTime)
        {
            if (!sfxClips.ContainsKey(sfxName))
            {
                return;
            }

            for (int i = 0; i < sfxChannels.Count; i++)
            {
                if (sfxChannels[i].clip == sfxClips[sfxName] && sfxChannels[i].isPlaying)
                {
                    FadeOutSound(sfxChannels[i], fadeOutTime);
                }
            }

        }

        public void StopAllLoopingSounds(float fadeOutTime)
        {
            for (int i = 0; i < sfxChannels.Count; i++)
            {
                if (sfxChannels[i].loop && sfxChannels[i].isPlaying)
                {
                    FadeOutSound(sfxChannels[i], fadeOutTime);
                }
            }

        }

        public void StopAllSounds(float fadeOutTime)
        {
            // The null check lets Reset run before any channel list exists.
            if (sfxChannels != null)
            {
                for (int i = 0; i < sfxChannels.Count; i++)
                {
                    FadeOutSound(sfxChannels[i], fadeOutTime);
                }
            }
        }

        /// <summary>
        /// Unlike Stop, a name that was never loaded throws KeyNotFoundException at the dictionary
        /// lookup.
        /// </summary>
        public void FadeOutSound(string sfxName, float fadeOutTime)
        {
            AudioSource aSource;
            for (int i = 0; i < sfxChannels.Count; i++)
            {
                aSource = sfxChannels[i];
                if (aSource != null && aSource.clip == sfxClips[sfxName] && aSource.isPlaying)
                {
                    FadeOutSound(aSource, fadeOutTime);
                }
            }

        }

        public void FadeOutSound(AudioSource aSource, float fadeOutTime)
        {
            if (aSource != null)
            {
                // The sfxVolume handed to the callback is captured now, when the fade starts, not
                // when it ends.
                iTween.AudioTo(aSource.gameObject, iTween.Hash(
                        "volume", 0,
                        "time", fadeOutTime,

                        //the tween animator is bind from the sound manager gameobject, so make sure ticker inside the animator has a
                        //OnFadeOutSound method that takes a hashtable, or else this callback will fail
                        "oncomplete", "OnFadeOutSound",
                        "oncompleteparams", iTween.Hash(
                                "audioSource", aSource,
                                "volume", this.sfxVolume
                            ),
                        "oncompletetarget", this.audioTicker
                    )
                );
            }
        }

    }
}
