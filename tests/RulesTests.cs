/*
 * Checks how elo maps to tier, title prefix and star count, both as a pure lookup and as the
 * values DealDanTitle writes to PlayerPrefs. Also checks that SetDan steps along the tier list and
 * clamps at both ends.
 */
using UnityEngine;
using Xunit;

public class RulesTests : Game
{
    [Theory]
    [InlineData(100, "平凡", "见习", 1)]
    [InlineData(119, "平凡", "见习", 4)]
    [InlineData(145, "平凡", "中级", 2)]
    [InlineData(199, "平凡", "特级", 4)]
    [InlineData(0, "启蒙", "见习", 1)]
    [InlineData(800, "最强先知", "最强", 1)]
    [InlineData(812, "最强先知", "最强", 3)]
    public void TierTitleAndStarsFollowElo(int elo, string dan, string pre, int stars)
    {
        StartGameManager();
        GameManager.DealDanTitleForShow(elo, out string shownDan, out string shownPre, out int shownStars);
        Assert.Equal((dan, pre, stars), (shownDan, shownPre, shownStars));

        // The PlayerPrefs written here must match the lookup above, so the shown and stored titles
        // never differ.
        GameManager.DealDanTitle(elo);
        Assert.Equal((dan, pre, stars), (PlayerPrefs.GetString("dan_master"), PlayerPrefs.GetString("name_pre"), PlayerPrefs.GetInt("starNum")));
    }

    [Fact]
    public void SetDanMovesAlongTiersAndStopsAtEnds()
    {
        Assert.Equal("见智", GameManager.SetDan("平凡", 1));
        Assert.Equal("启蒙", GameManager.SetDan("启蒙", -1));
        // Moving three tiers up from 先知 stops at the top tier 最强先知.
        Assert.Equal("最强先知", GameManager.SetDan("先知", 3));
    }
}
