/*
 * Declares a service class with no members or behaviour.
 */
using zalsario;
using UnityEngine;

namespace zalsario
{
	public class App42Service
	{
	}
}
