using System.Collections.Generic;

namespace zalsario
{
	public class ModelPVP{

		/// <summary>
		/// Public static fields, not constants, so any code can change them. Ratings are meant to
		/// stay from 1 to 3000, and nothing in this class enforces that.
		/// </summary>
		public static int DEFAULT_ELORATING = 1200;
		public static int DEFAULT_RANK = 20000;

		public static int MIN_ELORATING = 1;
		public static int MAX_ELORATING = 3000;

		/// <summary>
		/// The name of the player.
		/// </summary>
		public string playerName;
		
		/// <summary>
		/// The rank number.
		/// </summary>
		public double rank;
		
		/// <summary>
		/// The elo rating of the player.
		/// </summary>
		public double eloRating;
		
		/// <summary>
		/// The rewards indexed by a number ie. first is rank and then gems
		/// </summary>
		public string[][] itemRewards;

		public int coinRewards;
		
		public int gemRewards;
		
		public int apRewards;

		/// <summary>
		/// The avatar URL of the player. Only used for enemy critters.
		/// </summary>
		public string avatarURL;
	}

	public class EnemyDefense 
	{	
		public string name;
		
		public int rank;
		
		public string avatarURL;
		
		public int coinRewards;
		
		public int gemRewards;
		
		public int apRewards;

		public int eloRating;

		/// <summary>
		/// Starts empty so GetDefenses never returns null.
		/// </summary>
		public List<ICritter> critters = new List<ICritter>();
		
		
		public EnemyDefense () 
		{
		}

		public List<ICritter> GetDefenses ()
		{
			// Returns the live list, so changes made by the caller alter this defense.
			return critters;
		}
		
	}
}
