/*
 * Tests the start scene's UI: registering a nickname with the leaderboard service, the
 * returning-player panel, the novice tip that launches the guide mask, the tier introduction and
 * help pages, and the menu dropdown. Panels are shown and hidden through CanvasGroup alpha, so
 * most checks read alpha after advancing time. Refused names are reported in the input's
 * placeholder text.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartSceneTests : Game
{
    static float Alpha(string path)
    {
        return GameObject.Find(path).GetComponent<CanvasGroup>().alpha;
    }

    static void EnterName(string name)
    {
        // Sets the text directly on the field tagged set_name, then confirms; the short advance
        // gives the name check time to finish before the test reads the result.
        GameObject.FindGameObjectWithTag("set_name").GetComponent<InputField>().text = name;
        Click("Canvas/起名/确定");
        PlayerLoop.Advance(0.1f);
    }

    [Fact]
    public void FreeNameIsRegisteredAndSetsUpANovicePlayer()
    {
        UseLeaderboard();
        // A random suffix keeps the name unused on the board across runs.
        string name = "新" + Guid.NewGuid().ToString("N").Substring(0, 6);
        Open("start");
        // Before a name exists the start button takes no taps.
        Assert.False(PlayerLoop.Tap(GameObject.Find("Canvas/真实水平/开始")));
        // The surrounding spaces are trimmed, so the bare name is what gets stored and registered.
        EnterName(" " + name + " ");

        Assert.Equal(name, PlayerPrefs.GetString("userName"));
        Assert.Equal(1, Scores("YOUR_DREAMLO_PIPE_PUBLIC_CODE")[name]);
        // A new player starts as a novice with master elo 100 and N-back tier 平凡.
        Assert.Equal((1, 100, "平凡"), (PlayerPrefs.GetInt("Novice"), PlayerPrefs.GetInt("elo_master"), PlayerPrefs.GetString("dan_NBackRank")));
        Assert.Equal((0f, 1f), (Alpha("Canvas/起名"), Alpha("Canvas/真实水平")));
        Assert.Equal(name, Text("Canvas/真实水平/名字"));
        Assert.Empty(PlayerLoop.Errors);
    }

    [Fact]
    public void RefusedNamesSayWhyAndGiveTheButtonBack()
    {
        UseLeaderboard();
        Open("start");
        EnterName("   ");
        Assert.Equal("请输入昵称", Text("Canvas/起名/昵称/Placeholder"));

        // Thirteen characters are refused as too long.
        EnterName("一二三四五六七八九十一二三");
        Assert.Equal("昵称太长!请重新输入", Text("Canvas/起名/昵称/Placeholder"));

        string taken = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
        // Adding the name to the secondary board first makes it count as taken.
        Board("YOUR_DREAMLO_SECONDARY_PRIVATE_CODE/add/" + taken + "/1");
        EnterName(taken);
        Assert.Equal("名称重复,请重新输入", Text("Canvas/起名/昵称/Placeholder"));
        // After a refusal the confirm button is visible again so the player can retry.
        Assert.Equal(1f, Alpha("Canvas/起名/确定"));

        // Pointing the service at an address nothing answers makes the request fail, so no name is
        // saved.
        Environment.SetEnvironmentVariable("DREAMLO_URL", "http://127.0.0.1:9/lb/");
        EnterName("没网的人");
        Assert.Equal("网络连接故障!", Text("Canvas/起名/昵称/Placeholder"));
        Assert.Equal(1f, Alpha("Canvas/起名/确定"));
        Assert.Equal("", PlayerPrefs.GetString("userName"));
    }

    [Fact]
    public void NoviceTipOpensTheGuideAroundTheStartButton()
    {
        NewPlayer();
        PlayerPrefs.SetInt("Novice", 1);
        Open("start");
        PlayerLoop.Frame();
        Assert.Equal(1f, Alpha("Canvas/NoviceTip"));

        Click("Canvas/NoviceTip/进入引导");
        Assert.Equal((0f, 1f), (Alpha("Canvas/NoviceTip"), Alpha("Canvas/Mask")));
        Assert.True(GameManager.isGuiding);
        Assert.Equal(0, PlayerPrefs.GetInt("Novice"));
        Assert.True(GameObject.Find("Canvas/Mask/ClickStartButton").activeSelf);
        // After a second the mask's hole is centred on the start button and _SliderX is 50.
        PlayerLoop.Advance(1);
        Material hole = GameObject.Find("Canvas/Mask").GetComponent<Image>().material;
        Assert.Equal(GameObject.Find("Canvas/真实水平/开始").transform.position, hole.GetVector("_Center"));
        Assert.Equal(50f, hole.GetFloat("_SliderX"));
    }

    [Fact]
    public void NoviceTipStaysHiddenWithoutANameOrWhileGuiding()
    {
        PlayerPrefs.SetInt("Novice", 1);
        Open("start");
        PlayerLoop.Frame();
        Assert.Equal(0f, Alpha("Canvas/NoviceTip"));

        NewPlayer();
        PlayerPrefs.SetInt("Novice", 1);
        GameManager.isGuiding = true;
        Open("start");
        PlayerLoop.Frame();
        Assert.Equal(0f, Alpha("Canvas/NoviceTip"));
    }

    [Fact]
    public void DanIntroductionShowsThePlayersTierAndTheHelpStaysUntilClosed()
    {
        NewPlayer();
        PlayerPrefs.SetString("dan_master", "见智");
        PlayerPrefs.SetInt("HasRank", 0);
        Open("start");
        Click("Canvas/段位");
        PlayerLoop.Advance(0.5f);
        // The introduction fades in: still hidden after 0.5 s and fully shown after 2.5 s, with
        // only the player's own tier row (见智: 200 - 299) left.
        Assert.Equal(0f, Alpha("Canvas/段位介绍/dan_introduce"));
        PlayerLoop.Advance(2);
        Assert.Equal(1f, Alpha("Canvas/段位介绍/dan_introduce"));
        Assert.Equal("见智: 200 - 299", Text("Canvas/段位介绍/dan_introduce/见智"));
        Assert.Null(GameObject.Find("Canvas/段位介绍/dan_introduce/平凡"));

        Click("Canvas/段位介绍/关闭");
        Click("Canvas/说明");
        PlayerLoop.Advance(3);
        Assert.Equal((0f, 1f), (Alpha("Canvas/段位介绍"), Alpha("Canvas/说明页")));
        Click("Canvas/说明页/关闭");
        PlayerLoop.Advance(3);
        Assert.Equal(0f, Alpha("Canvas/说明页"));
        Assert.Empty(PlayerLoop.Errors);
    }

    [Fact]
    public void MenuDropdownVoiceMenuAndAdWork()
    {
        // Choosing 退出 and showing the ad are checked through their console lines, so output is
        // captured here and the original writer is restored in finally even if an assertion fails.
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Open("start");
            PlayerLoop.Frame();
            var menu = GameObject.Find("Canvas/菜单").GetComponent<Dropdown>();
            Assert.Equal(new[] { "菜单", "声音", "退出" }, menu.options.ConvertAll(o => o.text));
            menu.value = 2;
            Click("Canvas/声音菜单/关闭");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("select :退出", output.ToString());
        Assert.Contains("The ad was successfully shown.", output.ToString());
        Assert.Null(GameObject.Find("Canvas/声音菜单"));
    }
}
