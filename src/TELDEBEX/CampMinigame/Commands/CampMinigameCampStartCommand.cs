using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
namespace zalsario
{
	public class CampMinigameStartCommand : Command
	{
		[Inject] public IInput tapInput { get; set; }
	}
}
