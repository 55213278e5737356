/*
 * A miscellaneous item with a quantity, filled by Generate from an id and a quantity.
 */
using UnityEngine;
namespace zalsario {
	public interface IMisc
	{
		int quantity { get; set; }

		void Generate(int miscId, int quantity);
	}
}
