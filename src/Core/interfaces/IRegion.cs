/*
 * Describes a quest region by id, name, description, icon, and battle background source.
 */
using UnityEngine;

namespace zalsario
{
	public interface IRegion
	{
		int id 				{ get; set; }
		string name 		{ get; set; }
		string description 	{ get; set; }
		
		string iconName 	{ get; set; }
		string battleBg 	{ get; set; }
		string battleBgUrl 	{ get; set; }

	}

}
