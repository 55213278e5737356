/*
 * Holds a tournament's start and end timestamps, sub-period, cycle and running flag, plus shared
 * static limits.
 */
using UnityEngine;

namespace zalsario {
	public class ModelPVPAdmin {
		public static int MaxPeriodsPerCycle = 4;
		public static int SecsTournamentDuration = 9960;
		
		public long timeStampStart;
		
		public long timeStampEnd;
		
		public int subPeriod;
		
		public int cycle;
		
		public bool isRunning;
	}
}
