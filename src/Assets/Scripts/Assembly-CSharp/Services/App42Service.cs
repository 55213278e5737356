using zalsario;
using zalsario.server;
using UnityEngine;

namespace zalsario
{
	public class App42Service
	{
	}
}
