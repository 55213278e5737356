/*
 * MonoBehaviour shell: both Start and Update have empty bodies.
 */
using UnityEngine;

public class BattleStageView : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
