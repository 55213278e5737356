/*
 * Destroys its own GameObject on the first frame in which the referenced particle system is no
 * longer alive.
 */
using UnityEngine;

namespace zalsario
{
    public class ParticleLifeDestroyer : MonoBehaviour
    {
        public ParticleSystem ps;

        void Start()
        {
        }
        void Update()
        {
            if (!ps.IsAlive())
            {
                Destroy(this.gameObject);
            }
        }
    }
}
