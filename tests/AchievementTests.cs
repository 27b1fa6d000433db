// Tests of the rule that an achievement, once met, stays achieved.
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Checks that an Achievement keeps achieved true once its condition has held, by flipping the
/// captured local met, which the condition lambda returns, between UpdateCompletion calls.
/// </summary>
public class AchievementTests
{
    [Fact]
    public void StaysAchievedOnceMetAndUnmetUntilThen()
    {
        bool met = false;
        Achievement achievement = new Achievement("5 5", "Have 5 Coins", o => met);
        achievement.UpdateCompletion();
        Assert.False(achievement.achieved);
        met = true;
        achievement.UpdateCompletion();
        // Turning the condition off after it was met checks that the next update does not reset
        // achieved to false.
        met = false;
        achievement.UpdateCompletion();
        Assert.True(achievement.achieved);
    }
}
