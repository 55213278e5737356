/*
 * Describes a skill graphic: its name and source URL, local or arena flags, spawn point, placement
 * on the enemy or at the back, and scale.
 */
using UnityEngine;

namespace zalsario
{
	public interface ISkillGFXTypeLookup  {
		string name 		{ get; }
		string url  		{ get; }
		bool isLocal		{ get; }
		bool isArena		{ get; }
		string spawnPtName  { get; }
		bool isPlacedOnEnemy{ get; }
		bool isPlacedAtBack	{ get; }
		Vector3 scaleFactor	{ get; }
	}
}
