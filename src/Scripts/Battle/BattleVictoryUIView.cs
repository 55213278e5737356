/*
 * Holds the win and lose panels, tweens and animators of the battle result screen, and reports to
 * its mediator through two signals. DisplayWin fires youWinSignal and then activates the win
 * object, while DisplayLose only activates the lose object. OnFinishTween ends the screen: it
 * fires endTweenSignal and then destroys the view's GameObject.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using System.Xml.Serialization;
using System.Collections.Generic;
using strange.extensions.injector.api;

namespace zalsario
{
    public class BattleVictoryUIView : View
    {
        public UILabel victoryLabel;
        public TweenScale winScale;
        public TweenScale loseScale;
        public TweenAlpha winAlpha;
        public TweenAlpha loseAlpha;
        public GameObject winGO;
        public Animator winAnim;
        public Animator anim;
        public GameObject youwin;
        public GameObject youloose;

        [Inject]
        public SoundEffectSignal soundEffect { get; set;}

        /// <summary>
        /// This field is internal, so it is reached from the mediator in the same assembly rather
        /// than wired up in the editor like the public fields.
        /// </summary>
        internal Signal endTweenSignal = new Signal();
        public Signal youWinSignal = new Signal();

        internal void DisplayWin()
        {
            // The dispatch comes first, so the listeners run before the win object becomes active.
            youWinSignal.Dispatch();
            youwin.SetActive(true);
        }

        public void SoundWin()
        {
            soundEffect.Dispatch(zalsario.SOUND_TYPES.BATTLE_WIN);
        }

        public void SoundLose()
        {
            soundEffect.Dispatch(zalsario.SOUND_TYPES.BATTLE_LOSE);
        }

        internal void DisplayLose()
        {
            youloose.SetActive(true);
        }

        /// <summary>
        /// WinAnim yields a single frame and then finishes.
        /// </summary>
        public IEnumerator WinAnim()
        {
            yield return 0;
        }

        public void OnFinishTween()
        {
            endTweenSignal.Dispatch();
            // The signal is dispatched before Destroy, so its listeners run while the view still
            // exists. Destroying the GameObject also removes the mediator, whose OnRemove then
            // detaches its listeners.
            Destroy(this.gameObject);
        }
    }
}
