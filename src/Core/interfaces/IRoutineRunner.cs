/*
 * Contract for an object that starts Unity coroutines and returns their handle.
 */
using System.Collections;
using UnityEngine;

namespace zalsario
{
	public interface IRoutineRunner
	{
		Coroutine StartCoroutine(IEnumerator method);
	}
}
