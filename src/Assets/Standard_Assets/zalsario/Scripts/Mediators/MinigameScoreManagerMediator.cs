using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	/// <summary>
	/// This sits on the UI progress bar, that is the foreground/background of the main UI
	/// </summary>
	public class MinigameScoreManagerMediator : Mediator
	{
		#region Injections
		[Inject]
		public MinigameScoreManagerView view{get;set;}

		[Inject]
		public IMinigame minigame { get; set; }

		[Inject]
		public MinigameScoreValueSignal minigameScoreValue {get;set; }
		#endregion
		
		/// <summary>
		/// OnRemove removes this same handler, so a removed mediator stops forwarding scores.
		/// </summary>
		public override void OnRegister()
		{
			minigameScoreValue.AddListener(OnMinigameScoreValueReceive);
			view.InitializeScoreBarValue(minigame);
		}
		
		public override void OnRemove()
		{
			minigameScoreValue.RemoveListener(OnMinigameScoreValueReceive);
		}
		
		/// <summary>
		/// Both score values are forwarded together with the injected minigame.
		/// </summary>
		private void OnMinigameScoreValueReceive(float scoreVal, float scoreValNotDecimal)
		{
			view.OnScoreValueReceive(minigame, scoreVal, scoreValNotDecimal);
		}
	}
}
