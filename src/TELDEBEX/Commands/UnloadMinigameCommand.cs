/*
 * Declares a command type that adds nothing to Strange's base Command.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace zalsario{
	public class UnloadMinigameCommand : Command {
	}
}
