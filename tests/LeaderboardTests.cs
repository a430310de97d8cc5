/*
 * Tests that the start scene pushes the player's score to the leaderboard service and saves the
 * fetched board to a file. They also check that the rank scene builds one scoreCell row per saved
 * entry, styles the top row and shows arrows by comparing the current order with a second saved
 * order. The tests share state through PlayerPrefs, GameManager's static fields and the two data
 * files, so each test sets up what it reads before opening a scene.
 */
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LeaderboardTests : Game
{
    /// <summary>
    /// Index 0 of the result is treated as the top row below, so these checks rely on the order
    /// FindObjectsOfType returns.
    /// </summary>
    static scoreCell[] Rows()
    {
        return Object.FindObjectsOfType<scoreCell>();
    }

    [Fact]
    public void StartRefreshesTheBoardAndRankSceneListsIt()
    {
        string name = NewPlayer();
        PlayerPrefs.SetInt("elo_master", 9000);
        Open("start");
        PlayerLoop.Advance(0.1f);
        UseLeaderboard();
        // Moves the refresh time three minutes into the past so the next advance finds the stored
        // board stale; every assertion after it depends on that refresh having run.
        GameManager.refreshRankDataTime = System.DateTime.Now.AddMinutes(-3);
        PlayerLoop.Advance(0.1f);

        Assert.Equal(9000, Scores("YOUR_DREAMLO_PUBLIC_CODE")[name]);
        Assert.Equal(1, PlayerPrefs.GetInt("isSend"));
        JsonData saved = JsonMapper.ToObject(File.ReadAllText(GameManager.path_HightRankDatas));
        Assert.Equal(name, saved[0]["userName"].ToString());
        Assert.Equal(saved.ToJson(), GameManager.NowRankDatas.ToJson());

        Click("Canvas/排行榜");
        PlayerLoop.Advance(0.1f);
        Assert.Equal("rank", PlayerLoop.Scene);
        scoreCell top = Rows()[0];
        Assert.Equal(("1", name, "最强先知 ×1641"), (top.Order.text, top.NameText.text, top.ScoreText.text));
        Assert.Equal(Color.red, top.Order.color);
        Assert.Equal(Color.magenta, top.GetComponent<Image>().color);
        Assert.Equal(saved.Count, Rows().Length);
        Assert.Empty(PlayerLoop.Errors);
    }

    [Fact]
    public void FirstStartListsTheBoardFetchedFromTheService()
    {
        UseLeaderboard();
        Board("YOUR_DREAMLO_PRIVATE_CODE/add/第一次看榜/345");
        Open("rank");
        PlayerLoop.Advance(0.1f);

        scoreCell row = Rows().First(r => r.NameText.text == "第一次看榜");
        Assert.Equal("聪慧_中级 ×2", row.ScoreText.text);
        Assert.False(row.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(File.Exists(GameManager.path_HightRankDatas));
    }

    [Fact]
    public void ArrowsCompareWithTheOrderLastSeen()
    {
        StartGameManager();
        // The same four names are saved in two orders: 甲 goes from last to first and 丁 from first
        // to last, while 乙 and 丙 keep their places, so only the first and last rows should show an
        // arrow.
        GameManager.saveData(new[] { "甲", "乙", "丙", "丁" }.Select((n, i) => new UserData(n, 500 - i)).ToList(), GameManager.path_HightRankDatas);
        GameManager.saveData(new[] { "丁", "乙", "丙", "甲" }.Select((n, i) => new UserData(n, 500 - i)).ToList(), GameManager.path_RankCompareDatas);
        PlayerLoop.Reset();
        // Clearing the instance makes the rank scene start a fresh GameManager that reads both
        // files, instead of reusing the one started above.
        GameManager.Instance = null;
        Open("rank");
        PlayerLoop.Frame();

        string[] arrows = Rows().Select(r => r.transform.GetChild(0).gameObject.activeSelf
            ? r.transform.GetChild(0).GetComponent<Image>().sprite.name : "-").ToArray();
        Assert.Equal(new[] { "shang", "-", "-", "xia" }, arrows);
        // After the comparison the compare file holds the current order (甲 first), so the next
        // visit compares against it.
        Assert.Equal("甲", JsonMapper.ToObject(File.ReadAllText(GameManager.path_RankCompareDatas))[0]["userName"].ToString());
    }
}
