/*
 * Forwards the view's own unload signal to the shared UnloadPopUpSignal. When that shared signal
 * carries the view's type, it destroys the popup, so a close from the view comes back here and
 * removes the window.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace zalsario
{
  public class InsufficientLoadPopUpMediator : Mediator
  {
    [Inject]
    public InsufficientLoadPopUpView view { get; set; }

    [Inject]
    public UnloadPopUpSignal unloadPopUpSignal { get; set; }

    [Inject]
    public LoadPopUpSignal loadPopUpSignal { get; set; }

    public override void OnRegister()
    {
      view.unloadPopUpSignal.AddListener(DestroyPopUp);
      unloadPopUpSignal.AddListener(DestroyWindow);

      view.Init();
    }

    public override void OnRemove()
    {
      view.unloadPopUpSignal.RemoveListener(DestroyPopUp);
      unloadPopUpSignal.RemoveListener(DestroyWindow);
    }

    private void DestroyWindow(POPUP_TYPE type)
    {
      if (type == this.view.popUpType)
      {
        GameObject.Destroy(this.gameObject);
      }
    }

    private void DestroyPopUp(POPUP_TYPE type)
    {
      // Going through the shared signal also lets every other listener see this close.
      unloadPopUpSignal.Dispatch(type);
    }
  }

}
