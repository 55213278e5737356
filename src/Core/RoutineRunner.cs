using UnityEngine;

namespace zalsario
{
	// Runs coroutines for plain classes (IRoutineRunner): MonoBehaviour.StartCoroutine does the work.
	public class RoutineRunner : MonoBehaviour, IRoutineRunner
	{
	}
}
