/*
 * Contract for a sound manager. It sets up audio channels from given sources and loads effects
 * through a battle asset manager from URLs. It plays effects by name at a position and stops them
 * with a fade-out time.
 */
using System.Collections.Generic;
using UnityEngine;

namespace zalsario
{
	/// <summary>
	/// Each value carries an explicit number, so reordering or inserting members does not change
	/// existing values.
	/// </summary>
	public enum SOUND_TYPES
	{
		BUTTON	  				 		= 0,
		CROSSROAD 				 		= 1,
		MINIGAME_INT_RIGHT 				= 2,
		MINIGAME_INT_WRONG 				= 3,
		HURDLE_HIT 				 		= 4,
		REST_SFX 				 		= 5,
		FEED_SFX 				 		= 6,
		FLIP_PAGE 				 		= 7,
		BATTLE_LOSE				 		= 8,
		BATTLE_WIN 				 		= 9,
		BATTLE_VS_COLLIDE 		 		= 10,
		SHRINE_CRITTER_REVEAL	 		= 11,
		SHRINE_PORTAL			 		= 12,
		SHOP_PURCHASE			 		= 13
	}

	public interface ISoundManager
	{
		List<AudioSource> sfxChannels { get;set; }
		GameObject audioTicker 	{ get;set; }
		float sfxVolume 		{ get;set; }
		float bgmVolume 		{ get;set; }

		void Reset();

		void InitSoundManager();
		void CreateSoundChannels(AudioSource[] sources);
		void LoadSounds(IBattleAssetManager assetManager, string[] sfxUrls);

		void Play( string sfxName , bool isLooping , Vector3 sourcePosition);
		void Stop( string sfxName , float fadeOutTime );
		void StopAllLoopingSounds( float fadeOutTime );
		void StopAllSounds( float fadeOutTime );
		/// <summary>
		/// Fading is available by effect name or directly on an AudioSource.
		/// </summary>
		void FadeOutSound(string sfxName , float fadeOutTime);
		void FadeOutSound(AudioSource aSource , float fadeOutTime);
	}
}
