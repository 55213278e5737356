/*
 * Contract for achievement lookups, where data, maximum progress, descriptions and reward lists
 * are each keyed by achievement name.
 */
namespace zalsario
{
    public interface IAchievementLookUp
    {
        AchievementData GetAchievement(string name);
        float GetMaxProgress(string name);
        string GetRewardDescription(string name);
        string GetDescription(string name);
        RewardAndQuantity[] GetRewardList(string name);
    }
}
