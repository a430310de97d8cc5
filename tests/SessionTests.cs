using System.Collections.Generic;
using System.Linq;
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

    [Fact]
    public void RankedSessionPlaysTheThreeGamesThenShowsTheTierAndSendsTheScore()
    {
        UseLeaderboard();
        string name = NewPlayer();
        Open("start");
        Click("Canvas/开始");
        var played = new List<string>();
        while (AdvanceUntil(() => PlayerLoop.Scene != "scene0" && PlayerLoop.Scene != "start", 1) && PlayerLoop.Scene != "DanShow")
        {
            string game = PlayerLoop.Scene;
            played.Add(game);
            Play(game);
            Assert.True(AdvanceUntil(() => PlayerLoop.Scene != game, 120), game + " did not end");
        }
        Assert.Equal(new[] { "CubeLogicRank", "NBackRank", "VoiceLogicRank" }, played.OrderBy(g => g));
        Assert.Equal("DanShow", PlayerLoop.Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("ISFinishRank"));

        PlayerLoop.Advance(3.1f);
        int elo = Mathf.RoundToInt(played.Sum(g => PlayerPrefs.GetInt("elo_" + g)) / 3f);
        Assert.Equal(elo, PlayerPrefs.GetInt("elo_master"));
        Assert.Equal(elo, Scores("YOUR_DREAMLO_PUBLIC_CODE")[name]);
        Assert.False(GameManager.isGuiding);

        PlayerLoop.Advance(5);
        Assert.Equal("start", PlayerLoop.Scene);
        Assert.Empty(PlayerLoop.Errors);
    }

    // Plays a ranked game the way a player who knows the answers would.
    static void Play(string game)
    {
        if (game == "CubeLogicRank")
        {
            PlayerLoop.Frame();
            bool[,] target = StFunction.RightArr;
            for (int x = 0; x < target.GetLength(0); x++)
                for (int y = 0; y < target.GetLength(1); y++)
                    if (target[x, y]) PlayerLoop.Tap(GameObject.Find("Table/Cubes"), new Vector3(x, y));
            Assert.True(ClickCubes.Finished);
        }
        else if (game == "VoiceLogicRank")
        {
            var q = Object.FindObjectOfType<question>();
            for (int round = 0; round < 2; round++)
            {
                Assert.True(AdvanceUntil(() => q.CountTimeStart, 20));
                Click(q.RightAnswer ? "Canvas/选择/是" : "Canvas/选择/否");
            }
        }
    }
}
