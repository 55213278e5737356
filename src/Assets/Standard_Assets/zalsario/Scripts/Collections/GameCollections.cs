/*
 * Holds fixed strings as static read-only properties that return literals, so callers cannot
 * reassign them. GameCollections gives collection names, GameCollectionKeys gives key field names,
 * and GameAdminKeyValues gives two further values, pvp and clientver. Entries pair across classes
 * by member name: for example, Player gives collection "Player" and key "playerName".
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class GameCollections
	{
		public static string PlayerNetInfo
		{
			get
			{
				return "PlayerNetInfo";
			}
		}

		public static string Player
		{
			get
			{
				return "Player";
			}
		}

		public static string Critter
		{
			get
			{
				return "Critter";
			}
		}
		
		public static string CritterTypes
		{
			get
			{
				return "CritterTypes";
			}
		}

		public static string PlayerAchievements
		{
			get
			{
				return "PlayerAchievements";
			}
		}

		public static string PvpRewards
		{
			get
			{
				return "PvpRewards";
			}
		}
		
		public static string PvpRankings
		{
			get
			{
				return "PvpRankings";
			}
		}
		
		public static string PvpClaimedRewards
		{
			get
			{
				return "PvpClaimedRewards";
			}
		}

		public static string PvpCurrMatches
		{
			get
			{
				return "PvpCurrMatches";
			}
		}

		public static string Admin
		{
			get
			{
				return "Admin";
			}
		}

		public static string GameEvents
		{
			get
			{
				return "GameEvents";
			}
		}

		public static string PlayerEventData
		{
			get
			{
				return "PlayerEventData";
			}
		}
	}
	
	/// <summary>
	/// Member names mirror GameCollections where both exist; FBID and RewardsType have no
	/// collection of the same name.
	/// </summary>
	public class GameCollectionKeys
	{
		public static string PlayerNetInfo
		{
			get
			{
				return "username";
			}
		}
		
		public static string Player
		{
			get
			{
				return "playerName";
			}
		}
		
		public static string Critter
		{
			get
			{
				return "name";
			}
		}
		
		public static string CritterTypes
		{
			get
			{
				return "type";
			}
		}
		
		public static string FBID
		{
			get
			{
				return "fbid";
			}
		}

		public static string RewardsType
		{
			get
			{
				return "rewardsType";
			}
		}

		public static string Admin
		{
			get
			{
				return "dataContent";
			}
		}


	}
	
	public class GameAdminKeyValues
	{
		public static string Pvp
		{
			get
			{
				return "pvp";
			}
		}
		
		public static string ClientVer
		{
			get
			{
				return "clientver";
			}
		}
	}
}
