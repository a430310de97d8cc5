/*
 * Tests the position-and-voice N-back games: ranked expert and novice rounds, practice mode, the
 * tutorial and pause. A round is driven frame by frame by watching the static step indexes and
 * match flags on main_rank, Novice_rank and main, and tapping 位置 or 语音 when a flag marks a match.
 * Elo, tier and streak live in PlayerPrefs, so tests seed them before opening a scene and read
 * them afterwards. The constructor zeroes the statics that each game keeps between runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NBackTests : Game
{
    public NBackTests()
    {
        // These counters and indexes are static, so values left by an earlier test would break
        // step-change detection and end-of-round checks.
        main_rank.times = Novice_rank.times = main.times = 0;
        main_rank.IndexP = main_rank.IndexV = Novice_rank.IndexP = Novice_rank.IndexV = main.IndexP = main.IndexV = 0;
    }

    static void Ranked(int elo, string dan)
    {
        NewPlayer();
        PlayerPrefs.SetInt("elo_NBackRank", elo);
        PlayerPrefs.SetString("dan_NBackRank", dan);
        Open("NBackRank");
    }

    // Steps through a round, tapping each button on the steps its flag marks as a match; counts the taps.
    static (int, int) Play(Func<int> step, Func<bool> position, Func<bool> voice, string scene)
    {
        // The current step is read before the wait so only later step changes trigger taps, and
        // each new step is answered at most once.
        int last = step(), positions = 0, voices = 0;
        AdvanceUntil(() =>
        {
            if (step() != last)
            {
                last = step();
                // The pre-increment counts the tap inside the condition; because the count is then
                // at least one, the click always follows.
                if (position() && ++positions > 0) Click("Canvas/位置");
                if (voice() && ++voices > 0) Click("Canvas/语音");
            }
            // Returning true once the scene has left the given one ends the wait.
            return PlayerLoop.Scene != scene;
        }, 400);
        return (positions, voices);
    }

    [Fact]
    public void ExpertRoundWonRaisesEloWithTheStreakAndPromotes()
    {
        Ranked(190, "平凡");
        PlayerPrefs.SetInt("NB_eloSpeed", 3);
        Assert.Equal((5, 5), Play(() => main_rank.IndexP, () => main_rank.PosYes, () => main_rank.VoiYes, "NBackRank"));
        // A won round adds 5 plus a streak bonus, here 12 with the stored streak at 3. That brings
        // elo to 207, which promotes 平凡 to 见智, sets the level-change flag and raises the streak to
        // 4.
        Assert.Equal(190 + 5 + 12, PlayerPrefs.GetInt("elo_NBackRank"));
        Assert.Equal(("见智", 4, 1), (PlayerPrefs.GetString("dan_NBackRank"), PlayerPrefs.GetInt("NB_eloSpeed"), PlayerPrefs.GetInt("NBackRank_level_change")));
        Assert.Equal("DanShow", PlayerLoop.Scene);
        Assert.Empty(PlayerLoop.Errors);
    }

    [Fact]
    public void ExpertSequencesHoldExactlyTheirMatchSlots()
    {
        Ranked(350, "聪慧");
        AdvanceUntil(() => main_rank.IndexP > 0, 20);
        Assert.Equal(3, main_rank.lev);
        var game = UnityEngine.Object.FindObjectOfType<main_rank>();
        var flags = typeof(main_rank).GetField("brr", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        var matches = typeof(main_rank).GetField("crr", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        var seq = (System.Collections.Generic.List<int>)flags.GetValue(game);
        var slots = (System.Collections.Generic.List<int>)matches.GetValue(game);
        Assert.Equal(5, slots.Count);
        // At lev 3 a step is a match exactly when it repeats the value three steps back, so every
        // index from 3 on must agree with the match-slot list; the first three steps have nothing
        // to compare with.
        for (int i = 3; i < seq.Count; i++) Assert.Equal(slots.Contains(i), seq[i] == seq[i - 3]);
        Assert.Equal(9, GameObject.FindGameObjectWithTag("nullObject").transform.childCount);
    }

    [Fact]
    public void WrongTapsRepeatedTapsAndMissesAreScored()
    {
        Ranked(150, "平凡");
        // Waits for a step that is not a position match, so the first tap is wrong and the second
        // tap on the same step must not be counted again.
        AdvanceUntil(() => main_rank.IndexP > 0 && !main_rank.PosYes, 40);
        Click("Canvas/位置");
        Click("Canvas/位置");
        Assert.Equal(1, main_rank.wrongPos);
        Assert.Equal("1", Text("Canvas/错"));

        AdvanceUntil(() => main_rank.VoiYes, 60);
        Click("Canvas/语音");
        Click("Canvas/语音");
        Assert.Equal((1, 0), (main_rank.rightVoi, main_rank.wrongVoi));

        AdvanceUntil(() => main_rank.PosYes, 60);
        int missed = main_rank.wrongPos, step = main_rank.IndexP;
        // Letting one step pass without tapping a real position match adds one wrong position, so
        // a miss is scored like a wrong tap.
        AdvanceUntil(() => main_rank.IndexP != step, 3);
        Assert.Equal(missed + 1, main_rank.wrongPos);
    }

    [Fact]
    public void ExpertRoundLostLowersEloCutsTheStreakAndDemotes()
    {
        Ranked(100, "平凡");
        PlayerPrefs.SetInt("NB_eloSpeed", 9);
        Play(() => main_rank.IndexP, () => false, () => false, "NBackRank");
        // A lost round takes 5 off elo 100, moves 平凡 down to 启蒙 and cuts streak 9 to 2.
        Assert.Equal((95, "启蒙", 2), (PlayerPrefs.GetInt("elo_NBackRank"), PlayerPrefs.GetString("dan_NBackRank"), PlayerPrefs.GetInt("NB_eloSpeed")));
    }

    [Theory]
    [InlineData(30, false)]
    [InlineData(70, true)]
    public void NovicePlaysOneChannel(int elo, bool positions)
    {
        Ranked(elo, "启蒙");
        // The novice game advances either its position or its voice index, so their sum changes on
        // every step whichever channel is in play; per the data, elo 30 plays voice only and elo
        // 70 plays position only.
        var (p, v) = Play(() => Novice_rank.IndexP + Novice_rank.IndexV, () => Novice_rank.PosYes, () => Novice_rank.VoiYes, "NBackRank");

        Assert.Equal(positions, p > 0);
        Assert.Equal(!positions, v > 0);
        Assert.Equal(elo + 5, PlayerPrefs.GetInt("elo_NBackRank"));
        Assert.Equal("DanShow", PlayerLoop.Scene);
        Assert.Empty(PlayerLoop.Errors);
    }

    [Fact]
    public void PracticeRaisesTheSavedLevelEachGoodRound()
    {
        PlayerPrefs.SetString("user", "青铜");
        PlayerPrefs.SetInt("lev", 2);
        Open("NBack");
        Assert.True(AdvanceUntil(() => main.times == 1, 10));
        Assert.Equal("2", GameObject.FindGameObjectWithTag("level").GetComponent<TMPro.TextMeshProUGUI>().text);
        int last = 0;
        AdvanceUntil(() =>
        {
            if (main.IndexP != last)
            {
                last = main.IndexP;
                if (main.PosYes) Click("Canvas/位置");
                if (main.VoiYes) Click("Canvas/语音");
                // When the step index reaches 3, the on-screen right count must equal right
                // positions plus right voices.
                if (main.IndexP == 3) Assert.Equal(main.rightPos + main.rightVoi + "", UnityEngine.Object.FindObjectOfType<main>().right.text);
            }
            return main.times > main.timesNumber;
        }, 400);
        // Each good session raises the saved level by one, here from 2 to 5, and the next visit
        // below starts at that level.
        Assert.Equal(5, PlayerPrefs.GetInt("lev"));
        PlayerLoop.Advance(1.1f);
        Assert.Equal((1f, true), (Finish.Instance.GetComponent<CanvasGroup>().alpha, Finish.Instance.GetComponent<CanvasGroup>().blocksRaycasts));

        PlayerLoop.Reset();
        Finish.Instance = null;
        Open("NBack");
        Assert.True(AdvanceUntil(() => main.times == 1, 10));
        Assert.Equal(5, main.lev);
    }

    [Fact]
    public void PracticeLowersTheLevelOnBadRoundsButNotBelowOne()
    {
        PlayerPrefs.SetString("user", "青铜");
        PlayerPrefs.SetInt("lev", 2);
        Open("NBack");
        // With no taps every session is bad, so the level falls from 2 but stops at 1.
        AdvanceUntil(() => main.times > main.timesNumber, 400);
        Assert.Equal(1, PlayerPrefs.GetInt("lev"));
    }

    [Fact]
    public void TutorialAdvancesByItsButtonsAndTheLitPlaceThenStartsTheRound()
    {
        GameManager.isGuiding = true;
        Ranked(150, "平凡");
        StepController steps = UnityEngine.Object.FindObjectOfType<StepController>();
        Assert.True(AdvanceUntil(() => steps.step_current == 6 && GameObject.Find("Canvas/Mask/一样") != null, 60));
        Click("Canvas/Mask/一样");
        Assert.Equal(7, steps.step_current);
        Assert.Null(GameObject.Find("Canvas/Mask/不一样"));

        // During step 7 a tap on 位置 must not get through the mask, and the step must stay at 7.
        Assert.False(PlayerLoop.Tap(GameObject.Find("Canvas/位置")), "the mask lets a tap outside its hole through");
        Assert.Equal(7, steps.step_current);
        Click("Canvas/语音");
        Assert.True(AdvanceUntil(() => steps.step_current == 14, 60));
        Assert.Equal(1f, GameObject.Find("Canvas/border_guide").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(1f, GameObject.Find("Canvas/border_guide/bird2").GetComponent<CanvasGroup>().alpha);
        Click("Canvas/位置");
        Assert.True(AdvanceUntil(() => steps.step_current == 18, 40));
        var game = UnityEngine.Object.FindObjectOfType<main_rank>();
        Assert.True(AdvanceUntil(() => game.NB_guide_over, 5));
        Assert.True(AdvanceUntil(() => main_rank.IndexP > 0, 15));
        Assert.Equal(0f, GameObject.Find("Canvas/Mask").GetComponent<CanvasGroup>().alpha);
        Assert.Empty(PlayerLoop.Errors);
    }

    [Fact]
    public void PauseStopsTheClockThenResumesAndHides()
    {
        Ranked(150, "平凡");
        AdvanceUntil(() => main_rank.IndexP > 0, 20);
        Click("Canvas/暂停");
        Assert.Equal((0f, "play"), (Time.timeScale, GameObject.Find("Canvas/暂停").GetComponent<Image>().sprite.name));
        int step = main_rank.IndexP;
        // With timeScale at 0, ten seconds of advancing must leave the step index unchanged.
        PlayerLoop.Advance(10);
        Assert.Equal(step, main_rank.IndexP);

        Click("Canvas/暂停");
        Assert.Equal(1f, Time.timeScale);
        // Resuming removes the pause button from the scene.
        Assert.Null(GameObject.Find("Canvas/暂停"));
        PlayerLoop.Advance(3);
        Assert.NotEqual(step, main_rank.IndexP);
    }
}
