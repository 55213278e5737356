using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class BattleEndTweenSignal : Signal {}
	public class BattleHighlightSignal : Signal<string> {}
	public class HideBattleHighlightSignal : Signal {}
	public class BattleStageStartSignal : Signal {}
	public class BeginBattleSignal : Signal {}
	public class EndBattleCountdownSignal : Signal {}
	public class StartBattleUpdateSignal : Signal {}
	public class EndBattleSignal : Signal<Dictionary<string, int>> {}
	public class EndBattleVictorySignal : Signal {}
	public class EndBattleLossSignal : Signal {}
	public class ExitBattleSignal : Signal<string> {}
	public class ShowWinLoseSignal : Signal<string> {}
	public class DisableBattleUISignal : Signal {}
	public class EnableBattleUISignal : Signal {}
	public class UpdateBattleUISignal : Signal {}
	public class SpeedUpBattleSignal : Signal {}
	public class StandaloneBattleSignal : Signal {}
	public class SelectBattleCritterLineupSignal : Signal {}
	public class PreLoadBattleSignal : Signal {}
	public class FinishedPreLoadBattleSignal : Signal {}
	public class PreloadPVPSignal : Signal {}
	public class FinishedPreLoadPVPSignal : Signal {}
	public class MakeCritterAttackSignal : Signal<IBattleCritter, SKILL_ATTACK_TYPE> {}
	public class StopSkillCooldownSignal : Signal {}
	public class ResumeSkillCooldownSignal : Signal {}
	public class StopSpecificCritterSkillsSignal : Signal<IBattleCritter> {}
	public class ResumeSpecificCritterSkillsSignal : Signal<IBattleCritter> {}
	public class ResetSkillsSignal : Signal {}
	public class StartJudgementSkillSelectionSignal : Signal {}
	public class LoadBattleMinigameSignal : Signal {}
	public class LoadBattleMinigameDialSignal : Signal<BATTLE_DIAL_TYPE> {}
	public class SendBattleMinigameResultSignal : Signal<int> {}
	public class ApplySkillDamageSignal : Signal {}
	public class ApplyGFXSignal : Signal {}
	public class EndSkillAnimSignal : Signal {}
	public class NextRewardsSignal : Signal {}
	public class CheckItemEvent : Signal<IModelGameEvent> {}
	public class CheckBossEvent : Signal<IModelGameEvent> {}
}
