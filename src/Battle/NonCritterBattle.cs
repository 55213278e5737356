/*
 * Declares a delegate that reports a battle graphics event by its string type.
 */
namespace zalsario {
	public delegate void NonCritterBattleGFXEvent(string type);

}
