/*
 * Declares the Strange signal types for loading and unloading contexts, scene transitions,
 * preloaders, common UI state and app lifecycle. Each is a typed message whose generic arguments
 * are the payload that dispatchers pass and listeners receive.
 */
using strange.extensions.signal.impl;

namespace zalsario
{
	public class LoadMainContextSignal : Signal<string>
	{
	}

	public class LoadSubContextSignal : Signal<string>
	{
	}

	public class LoadSubContextsSignal : Signal<string[]>
	{
	}

	public class LoadSubABContextsSignal : Signal<string[]>
	{
	}

	public class UnloadMainContextSignal : Signal
	{
	}

	public class UnloadSubContextSignal : Signal<string>
	{
	}

	public class StartMainMenuSignal : Signal 
	{
	}

	public class StartLoreSignal : Signal
	{
	}

	public class StartTutorialSignal : Signal
	{
	}

	public class ValidateTutorialSignal : Signal
	{
	}

	public class StartIntroSignal : Signal
	{
	}

	public class HighlightButtonSignal : Signal<string>
	{
	}

	public class GameScreenTouchSignal : Signal
	{
	}

	public class GameScreenEnableTouchSignal : Signal<bool>
	{
	}

	/// <summary>
	/// AssetBundleUpdaterMediator dispatches this, together with ShowSplashScreenSignal, for two of
	/// the corporate settings.
	/// </summary>
	public class EndLoreSignal : Signal
	{
	}

	/// <summary>
	/// AssetBundleUpdaterMediator dispatches this as its last step, after the asset bundle update
	/// and theme load.
	/// </summary>
	public class AssetBundlesUpdatedSignal : Signal
	{
	}

	public class EnterSceneTransitionSignal : Signal<string,bool>
	{
	}
	
	public class EnterABSceneTransitionSignal : Signal<string,bool>
	{
	}

	public class ExitSceneTransitionSignal : Signal
	{
	}

	/// <summary>
	/// The updater mediator dispatches this with the text "noText" and PART_SCREEN after a
	/// successful update.
	/// </summary>
	public class LoadPreloaderSignal : Signal<string, PRELOADER_TYPE>
	{
	}

	public class UnloadPreloaderSignal : Signal
	{
	}	

	/// 
	/// NGUI SIGNALS
	/// 

	public class EnableCommonUISignal : Signal<bool>
	{
	}

	public class DisableCritterSignal : Signal
	{
	}

	public class EnableCritterSignal : Signal
	{
	}

	public class ShowCommonUISignal : Signal
	{
	}

	public class HideCommonUISignal : Signal
	{
	}

	public class EnableCommonUIBottomSignal : Signal<bool>
	{
	}

	public class HideScrollMenuUIAnimatedSignal : Signal
	{
	}	

	public class ShowApTimerSignal : Signal
	{
	}

	public class HideApTimerSignal : Signal
	{
	}
	
	public class ShowPpTimerSignal : Signal
	{
	}

	public class HidePpTimerSignal : Signal
	{
	}

	public class ReleaseButtonLockSignal : Signal
	{
	}

	public class SetButtonLockSignal : Signal
	{
	}

	public class ForceLockCommonUISignal : Signal
	{
	}

	public class ForceUnlockCommonUISignal : Signal
	{
	}

	public class ForceCommonUIUpdateCurrenciesSignal : Signal
	{
	}

	public class GarbageCollectionSignal : Signal
	{
	}

	public class FinishedGarbageCollectionSignal : Signal
	{
	}

	/// <summary>
	/// The updater mediator dispatches this when an asset bundle update fails.
	/// </summary>
	public class ResetAppSignal : Signal
	{
	}
}
