/*
 * Empty MonoBehaviour whose Start and Update callbacks contain no code.
 */
using UnityEngine;

public class BattleStageMediator : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
