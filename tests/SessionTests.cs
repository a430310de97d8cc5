using UnityEngine;
using Xunit;

public class SessionTests : Game
{
    [Fact]
    public void StartButtonLeadsThroughScene0IntoARankedGame()
    {
        Open("start");
        Assert.Equal("开始排位", Text("Canvas/开始/Text"));

        Click("Canvas/开始");
        PlayerLoop.Frame();
        Assert.Equal("scene0", PlayerLoop.Scene);
        PlayerLoop.Advance(0.1f);
        Assert.Equal(GameManager.CurrentRankGames[0], PlayerLoop.Scene);
        Assert.Contains(PlayerLoop.Scene, new[] { "NBackRank", "CubeLogicRank", "VoiceLogicRank" });
        Assert.Equal(2, GameManager.RankGames.Count);
        Assert.Empty(PlayerLoop.Errors);
    }
}
