using strange.extensions.mediation.impl;

namespace zalsario
{
	public class DestroyBallsMediator : Mediator
	{
		[Inject]
		public GameOverSignal gameOver{ get; set;}


		public DestroyBallsMediator ()
		{
			
		}

		public override void OnRegister(){
			gameOver.AddListener (OnGameOver);
		}

		public override void OnRemove(){
			gameOver.RemoveListener (OnGameOver);
		}

		private void OnGameOver(){
		}
	}
}
