/*
 * Wraps an App42 AchievementService so callers can earn, create and list achievements, with a
 * NetworkingAchievementCallback receiving each outcome. Every request method passes its arguments
 * unchanged to the service built in the constructor.
 */
namespace zalsario
{
    using com.shephertz.app42.paas.sdk.csharp;
    using com.shephertz.app42.paas.sdk.csharp.achievement;
    using AssemblyCSharp;

    public class NetworkingAchievement
    {
        AchievementService achievementService;
        /// <summary>
        /// Builds the service from the given ServiceAPI instance; an empty adminKey, the default,
        /// leaves the admin key unset.
        /// </summary>
        public NetworkingAchievement(ServiceAPI serviceAPI, string adminKey = "")
        {
            achievementService = serviceAPI.BuildAchievementService();
            if (adminKey != string.Empty)
            {
                achievementService.SetAdminKey(adminKey);
            }
        }
        /// <summary>
        /// Works like the other constructor but builds the service through the static App42API
        /// entry point instead of a passed ServiceAPI.
        /// </summary>
        public NetworkingAchievement(string adminKey = "")
        {
            achievementService = App42API.BuildAchievementService();
            if (adminKey != string.Empty)
            {
                achievementService.SetAdminKey(adminKey);
            }
        }
        /// <summary>
        /// Passes the session id to the same service object that every request method here uses.
        /// </summary>
        public void SetSessionId(string newSessionId)
        {
            achievementService.SetSessionId(newSessionId);
        }

        public void EarnAchievement(string userName, string achievementName,string gameName,string description, NetworkingAchievementCallback callBack)
        {
            achievementService.EarnAchievement(userName, achievementName, gameName, description, callBack);
        }
        public void CreateAchievement(string achievementName, string description, NetworkingAchievementCallback callBack)
        {
            achievementService.CreateAchievement(achievementName, description, callBack);
        }
        public void GetAllAchievementsForUserInGame(string userName, string gameName, NetworkingAchievementCallback callBack)
        {
            achievementService.GetAllAchievementsForUserInGame(userName,gameName,callBack);
        }
    }

}
