/*
 * Declares a callback that delivers both PVP results and the elo change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace zalsario
{
	public delegate void PVPResultCallback(ModelPVP playerResult, ModelPVP enemyResult, int eloDelta);

}
