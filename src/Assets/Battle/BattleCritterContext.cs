using UnityEngine;
using strange.extensions.context.impl;

namespace zalsario
{
	public class BattleCritterContext : SignalContext
	{
		public BattleCritterContext(MonoBehaviour contextView) : base(contextView)
		{
		}

		protected override void mapBindings()
		{
			base.mapBindings();

			if (Context.firstContext == this)
			{
				injectionBinder.Bind<IGameSettingsModel>().To<GameSettingsModel>().ToSingleton().CrossContext();
				injectionBinder.Bind<IBattleConfig>().To<BattleConfig>().ToSingleton().CrossContext();
				injectionBinder.Bind<IBattleAssetManager>().To<BattleAssetManager>().ToSingleton().CrossContext();
				injectionBinder.Bind<IBattleManager>().To<BattleManager>().ToSingleton().CrossContext();
				injectionBinder.Bind<ISoundManager>().To<SoundManager>().ToSingleton().CrossContext();
				injectionBinder.Bind<ITutorial>().To<Tutorial>().ToSingleton().CrossContext();
				injectionBinder.Bind<StartIntroSignal>().ToSingleton().CrossContext();

				injectionBinder.Bind<BattleStageStartSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<StartBattleUpdateSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<EndBattleSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<StartJudgementSkillSelectionSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<StopSkillCooldownSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<ResumeSkillCooldownSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<ResetSkillsSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<MakeCritterAttackSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<StopSpecificCritterSkillsSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<ResumeSpecificCritterSkillsSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<HideBattleHighlightSignal>().ToSingleton().CrossContext();
			}

			commandBinder.Bind<BattleStageStartSignal>().To<BattleStageStartCommand>();
			mediationBinder.Bind<BattleCritterView>().To<BattleCritterMediator>();
			mediationBinder.Bind<CritterGOView>().To<CritterGOMediator>();
			injectionBinder.Bind<LoadMaterialSignal>().ToSingleton();
			commandBinder.Bind<LoadMaterialSignal>().To<SetMaterialAssetCommand>();
		}

		protected override void postBindings()
		{
			base.postBindings();
		}
	}
}
