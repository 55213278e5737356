/*
 * Contract for a critter's stress, hunger, sadness and growth point counters, with a method that
 * copies them from another instance.
 */
using UnityEngine;
using System;

namespace zalsario
{
	public interface ITrainingAttributes
	{
		int stress  				  { get; set; }
		int hunger  				  { get; set; }
		int sadness  				  { get; set; }

		[Obsolete]
		string maturity				  { get; set; }
		int juvenilePoints			  { get; set; }
		int adultPoints  			  { get; set; }

		void CloneTrainingAttributes(ITrainingAttributes taToCloneFrom);
	}

}
