using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{
	public class ShowAssistantSignal : Signal<string, DIALOGUE_TYPE, ASSISTANT_POSITION, ASSISTANT_NPC> {}
	public class ShowYesNoAssistantSignal : Signal<string, DIALOGUE_TYPE, ASSISTANT_POSITION, ASSISTANT_NPC> {}
	public class HideAssistantSignal : Signal {}
	public class AssistantShowSignal : Signal {}
	public class YesNoAssistantResultSignal : Signal<bool> {}
	public class LoadAssistantUISignal : Signal<Transform> {}
	public class DisplayItemSignal : Signal<string> {}
	public class LoadPopUpSignal : Signal<POPUP_TYPE, bool> {}
	public class UnloadPopUpSignal : Signal<POPUP_TYPE> {}
	public class CoverCommonUISignal : Signal<bool> {}
	public class LoadCover : Signal {}
	public class RemoveCover : Signal {}
	public class RestLoadCover : Signal {}
	public class RestRemoveCover : Signal {}
	public class HideMenuScroll : Signal {}
	public class EnableAchievementIcon : Signal {}
	public class DisableAchievementIcon : Signal {}
	public class CheckCritterStatus : Signal {}
	public class GUIClickedSignal : Signal {}
	public class PlayerIsInactiveSignal : Signal {}
	public class UpdateScrollNotifSignal : Signal {}
	public class NavigationArrowSignal : Signal {}
	public class DisableArrowsSignal : Signal {}
	public class OnCommonScrollHideAnimFinishedSignal : Signal {}
	public class OnCommonScrollHideShowFinishedSignal : Signal {}
	public class OnShowScrollViewSignal : Signal {}
	public class OnHideScrollViewSignal : Signal {}
	public class ResetScrollViewSignal : Signal {}
	public class OnShowScrollDescriptionSignal : Signal<string> {}
	public class OnHideScrollDescriptionSignal : Signal {}
	public class OnShowCreditsPageSignal : Signal {}
	public class OnHideCreditsPageSignal : Signal {}
	public class OnShowAchievementsPageSignal : Signal {}
	public class OnHideAchievementsPageSignal : Signal {}
	public class OnAchievementsManagerReadySignal : Signal {}
	public class OnShowTermsPageSignal : Signal<bool> {}
	public class OnShowCritterWindowSignal : Signal<string> {}
	public class OnHideCritterWindowSignal : Signal {}
	public class AddCritterNotifSignal : Signal<string> {}
	public class ShowSplashScreenSignal : Signal {}
	public class HideSplashScreenSignal : Signal {}
	public class LoadThemesSignal : Signal {}
	public class OnThemesLoadedSignal : Signal {}
	public class LoadIngameAdsSignal : Signal {}
	public class OnEndIngameAdsSignal : Signal {}
	public class OnEndIngameAdsSignalDestroyMain : Signal {}
	public class ExitDailyRewardSignal : Signal {}
	public class LoadRewardManagerWindowSignal : Signal<bool> {}
	public class ComputePercentageRewardSignal : Signal {}
	public class EnableViewSignal : Signal<bool> {}
	public class LoadShopWindowSignal : Signal<SHOP_ITEMS> {}
	public class SelectedShopItemSignal : Signal<SHOP_ITEMS> {}
	public class LoadBuyQuantityWindowSignal : Signal<float, string, int, ITEM_TYPE> {}
	public class CritterBuyItemSignal : Signal<float, string, int, ITEM_TYPE> {}
	public class ItemBoughtSignal : Signal {}
	public class RubyBuySignalSuccess : Signal<bool, string> {}
	public class OnBoughtStableSlotSignal : Signal<int> {}
	public class LoadCritterProfileWindowSignal : Signal<ICritter, string> {}
	public class LoadedCritterProfileWindowSignal : Signal<ICritter, string> {}
	public class UnloadCritterProfileWindowSignal : Signal {}
	public class LoadMaterialSignal : Signal<GameObject, MonoBehaviour> {}
	public class RefreshStorageSignal : Signal {}
	public class StartDragAnimationSignal : Signal<string> {}
	public class StopDragAnimationSignal : Signal {}
	public class FeedCritterSignal : Signal<Food> {}
	public class CloseFeedInventorySignal : Signal {}
	public class CreateCritterSignal : Signal {}
}
