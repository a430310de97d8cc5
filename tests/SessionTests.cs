/*
 * Drives whole sessions: a returning player goes from the start scene through scene0 into a ranked
 * game, and a full session plays each ranked game once before landing on DanShow. DanShow is
 * checked for the title, stars, badge and voice it builds from the per-game elos. The averaged
 * elo, the previous elo and the leaderboard score are read back through PlayerPrefs and the
 * leaderboard helpers. The Play helper wins the cube and voice-logic games from their answers and
 * leaves the N-back game to run out untouched.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SessionTests : Game
{
    [Fact]
    public void ReturningPlayerSeesTheirNameAndStartsThroughScene0IntoARankedGame()
    {
        string name = NewPlayer();
        Open("start");
        PlayerLoop.Frame();
        Assert.Equal((0f, 1f), (GameObject.Find("Canvas/起名").GetComponent<CanvasGroup>().alpha, GameObject.Find("Canvas/真实水平").GetComponent<CanvasGroup>().alpha));
        Assert.Equal(name, Text("Canvas/真实水平/名字"));

        Click("Canvas/真实水平/开始");
        PlayerLoop.Frame();
        Assert.Equal("scene0", PlayerLoop.Scene);
        PlayerLoop.Advance(0.1f);
        // scene0 hands over to the first entry of CurrentRankGames, and RankGames must then hold
        // two entries.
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
        Click("Canvas/真实水平/开始");
        var played = new List<string>();
        // A one-unit wait skips the scene0 and start transitions; the loop ends when that wait
        // fails or DanShow is reached, so each turn plays one ranked game.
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
        // The master elo is the rounded mean of the three game elos; for example, 150, 160 and 161
        // give 157.
        int elo = Mathf.RoundToInt(played.Sum(g => PlayerPrefs.GetInt("elo_" + g)) / 3f);
        Assert.Equal(elo, PlayerPrefs.GetInt("elo_master"));
        Assert.Equal(elo, Scores("YOUR_DREAMLO_PUBLIC_CODE")[name]);
        Assert.False(GameManager.isGuiding);

        PlayerLoop.Advance(5);
        Assert.Equal("start", PlayerLoop.Scene);
        Assert.Empty(PlayerLoop.Errors);
    }

    [Theory]
    [InlineData(150, 100, "中级", 3, "jiaxing")]
    [InlineData(190, 200, "特级", 3, "降")]
    [InlineData(900, 900, "最强", 21, "不变")]
    public void DanShowShowsTitleStarsPictureAndVoice(int elo, int before, string title, int stars, string voice)
    {
        UseLeaderboard();
        string name = NewPlayer();
        // A stale 999 on the board lets the final assertion show that DanShow replaces it with the
        // new elo.
        Board("YOUR_DREAMLO_PRIVATE_CODE/add/" + name + "/999");
        GameManager.CurrentRankGames.Clear();
        GameManager.CurrentRankGames.AddRange(new[] { "NBackRank", "CubeLogicRank", "VoiceLogicRank" });
        foreach (string game in GameManager.CurrentRankGames) PlayerPrefs.SetInt("elo_" + game, elo);
        // Comparing this previous elo with the new one picks the clip: a rise (100 to 150), a fall
        // (200 to 190) and no change (900 to 900) each expect a different clip name.
        PlayerPrefs.SetInt("Pre_elo_master", before);
        PlayerPrefs.SetInt("HasRank", 1);
        Open("DanShow");
        PlayerLoop.Advance(3.1f);

        Assert.Equal(title, Text("Canvas/段位"));
        Assert.Equal(title == "中级" ? new Color32(239, 230, 30, 255) : title == "特级" ? new Color32(239, 38, 30, 255) : Color.red,
            GameObject.Find("Canvas/段位").GetComponent<UnityEngine.UI.Text>().color);
        Transform row = GameObject.Find("Canvas/stars").transform;
        // Below 800 each filled star among the four images is marked by having a material; from
        // 800 on a single star with a count is shown and the others are removed.
        if (elo < 800)
        {
            Assert.Equal(stars, Enumerable.Range(0, 4).Count(i => row.GetChild(i).GetComponent<UnityEngine.UI.Image>().material != null));
        }
        else
        {
            Assert.Equal("× " + stars, Text("Canvas/stars/star0/数量"));
            Assert.Null(GameObject.Find("Canvas/stars/star1"));
        }
        Assert.Equal(GameManager.GetDan("master") + " 1", GameObject.FindGameObjectWithTag("dan").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal(voice, Object.FindObjectOfType<MakeDan>().AC.name);
        // Showing the tier clears HasRank and stores the new elo as the previous one for the next
        // comparison.
        Assert.Equal((0, elo), (PlayerPrefs.GetInt("HasRank"), PlayerPrefs.GetInt("Pre_elo_master")));
        PlayerLoop.Advance(0.1f);
        Assert.Equal(elo, Scores("YOUR_DREAMLO_PUBLIC_CODE")[name]);
    }

    // Plays a ranked game the way a player who knows the answers would.
    static void Play(string game)
    {
        if (game == "CubeLogicRank")
        {
            PlayerLoop.Frame();
            // RightArr marks the cells of the answer; tapping each marked cell at its grid
            // coordinates must finish the puzzle.
            bool[,] target = StFunction.RightArr;
            for (int x = 0; x < target.GetLength(0); x++)
                for (int y = 0; y < target.GetLength(1); y++)
                    if (target[x, y]) PlayerLoop.Tap(GameObject.Find("Table/Cubes"), new Vector3(x, y));
            Assert.True(ClickCubes.Finished);
        }
        else if (game == "VoiceLogicRank")
        {
            var q = Object.FindObjectOfType<question>();
            // Answers the round's two questions, each once its timer has started, by choosing the
            // button that agrees with RightAnswer.
            for (int round = 0; round < 2; round++)
            {
                Assert.True(AdvanceUntil(() => q.CountTimeStart, 20));
                Click(q.RightAnswer ? "Canvas/选择/是" : "Canvas/选择/否");
            }
        }
    }
}
