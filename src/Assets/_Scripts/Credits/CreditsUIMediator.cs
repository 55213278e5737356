/*
 * Ties the credits page to the shared UI. Registering hides the common UI, disables the critter
 * and starts listening for the hide-credits signal. Removal undoes all three, so the common UI and
 * the critter come back however the view goes away. The signal closes the page by destroying the
 * view.
 */
using strange.extensions.mediation.impl;
namespace zalsario
{
    public class CreditsUIMediator : Mediator
    {
        [Inject]
        public CreditsUIView view { get; set; }

        [Inject]
        public HideCommonUISignal hideCommonUISignal { get; set; }

        [Inject]
        public ShowCommonUISignal showCommonUISignal { get; set; }

        [Inject]
        public OnHideCreditsPageSignal hideCreditsPage { get; set; }

        [Inject]
        public DisableCritterSignal disablecritter { get; set; }

        [Inject]
        public EnableCritterSignal enablecritter { get; set; }

        public override void OnRegister()
        {            
            this.hideCreditsPage.AddListener(CloseCreditsPage);
            this.hideCommonUISignal.Dispatch();
            this.disablecritter.Dispatch();
        }

        public override void OnRemove()
        {
            this.hideCreditsPage.RemoveListener(CloseCreditsPage);
            this.showCommonUISignal.Dispatch();
            this.enablecritter.Dispatch();
        }

        public void CloseCreditsPage()
        {
            view.HideCredits();
        }
    }
}
