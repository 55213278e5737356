/*
 * Repeats parent.OnClickPlus while the button is held, with gaps that shrink the longer it is
 * held. Releasing the button resets the shrinkage.
 */
using UnityEngine;
using System.Collections;

using strange;
using strange.extensions;
using strange.extensions.implicitBind;

namespace zalsario
{
    public class AddButton : MonoBehaviour
    {

        bool isClicked = false;
        bool delay = false;

        public ItemQuantityView parent;
        public float delaySpeed;
        float varyingSpeed;
        float time;

        private void Start()
        {
           
        }

        void Update()
        {
            varyingSpeed = delaySpeed;
        }

        void OnPress(bool isDown)
        {
            
            if (isDown)
                isClicked = true; 
            if (!isDown)
            {
                isClicked = false; 
                varyingSpeed = delaySpeed;
                time = 0;
            }
        }
        
        void FixedUpdate()
        {
            
            if (isClicked && delay == false)
            {
                time = time + Time.deltaTime;
                // Update resets varyingSpeed to delaySpeed each frame, so each gap is delaySpeed
                // minus the accumulated time. With delaySpeed 0.5 and a 0.02 fixed step, the gaps
                // run 0.48, 0.46, 0.44 and so on.
                varyingSpeed = varyingSpeed - time;
                parent.OnClickPlus();
                delay = true;
                StartCoroutine(Delay(varyingSpeed));
              
            }
        }

        IEnumerator Delay(float delaySpeed)
        {
            yield return new WaitForSeconds(delaySpeed);
            delay = false; 
        }
    }
}
