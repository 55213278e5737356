namespace zalsario
{
	/// <summary>
	/// ELEMENT.
	/// </summary>
	public enum ELEMENT
	{
		/// <summary>
		/// Members take 0 to 5 in declaration order; reordering changes their integers.
		/// </summary>
		WIND,
		WATER,
		EARTH,
		FIRE,
		NEUTRAL,
		NaN
	}
}
