namespace zalsario
{
	// a target on the battle dial: input scores between startPoint and endPoint hit, between the critical points crit
	[System.Serializable]
	public class CircleRange
	{
		public int startPoint;
		public int endPoint;
		public int criticalStartPoint;
		public int criticalEndPoint;
		public int score;
	}
}
