/*
 * Raises the game-wide signals at the points of the extraction reveal. Showing the critter plays
 * the reveal sound and then dispatches the critter and type-info signals, and finishing the
 * animation reports the purchase of a critter.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class ShrineMovieUIView : View
	{
		public ShrineUIView shrineView;
		[Inject]
		public SoundEffectSignal soundEffect { get; set; }
		
		[Inject]
		public IPlayer player{ get; set; }
		
		[Inject]
		public EnableCommonUISignal enableCommonUI { get; set; }
		
		[Inject]
		public ShrineShowCritterSignal shrineShowCritterSignal { get; set; }
		
		[Inject]
		public ShrineShowCritterTypeInfoSignal shrineShowCritterTypeInfoSignal { get; set; }
		
		[Inject]
		public CritterBoughtSignal critterBought { get; set; }
		
		internal void init() {
			
		}
		
		internal void StartGetCritterAnimation(int tokenRarity) {
			
		}
		
		private void StartCustomEffects() {
			
		}
		
		private void StopCustomEffects() {
			
		}
		
		internal void FinishGetCritterAnimation(string newCritterType) {
			
		}
		
		public void OnFinishGetCritterAnimation() {
			// Takes the critter at the end of player.critters as the bought one; an empty array
			// would throw here.
			critterBought.Dispatch( player.critters[player.critters.Length - 1] );
		}
		
		public void OnShowCritter() {
			soundEffect.Dispatch(SOUND_TYPES.SHRINE_CRITTER_REVEAL);
			
			shrineShowCritterSignal.Dispatch();

			shrineShowCritterTypeInfoSignal.Dispatch();
		}
		
		public void EnableMovieAnimation() {
			
		}
		
		public void DisableMovieAnimation() {
			
		}
	}
}
