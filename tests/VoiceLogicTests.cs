/*
 * Tests the voice-logic game: clues that relate two names by age (大/小) or personality (相似/相反), the
 * yes/no question built from them, and how elo and streak change after answers or a timeout. The
 * question component keeps clues in its private AllQuestions list and links names through
 * SaveComparThey and SaveOpsThey, which CheckAnswerByRela, CheckAnswerByOps, OpsHasThey and
 * ListHasThey then query. Several tests build a bare question object and feed it clues directly.
 * Ranked runs seed elo_VoiceLogicRank, which sets how many clues a round shows.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VoiceLogicTests : Game
{
    static question Ranked(int elo)
    {
        NewPlayer();
        PlayerPrefs.SetInt("elo_VoiceLogicRank", elo);
        Open("VoiceLogicRank");
        PlayerLoop.Frame();
        return Object.FindObjectOfType<question>();
    }

    static List<List<string>> Clues(question q)
    {
        // Reads the private clue list by reflection; each clue holds the first name, the second
        // name and the relation, in that order.
        return (List<List<string>>)typeof(question).GetField("AllQuestions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(q);
    }

    static void Answer(question q, bool right)
    {
        Assert.True(AdvanceUntil(() => q.CountTimeStart, 60));
        // The ask panel must sit at local x 0 once the timer has started.
        Assert.Equal(0f, GameObject.FindGameObjectWithTag("ask").transform.localPosition.x);
        // Picks 是 when the wanted outcome agrees with RightAnswer and 否 otherwise, so right=false
        // always answers wrongly.
        Click(q.RightAnswer == right ? "Canvas/选择/是" : "Canvas/选择/否");
    }

    [Fact]
    public void TwoRightAnswersRaiseEloByTimeLeftAndStreak()
    {
        question q = Ranked(150);
        PlayerPrefs.SetInt("VL_eloSpeed", 3);
        // At elo 150 a round shows a single clue.
        Assert.Single(Clues(q));
        Assert.True(AdvanceUntil(() => q.CountTimeStart, 20));
        Assert.Equal(1f, GameObject.Find("Canvas/选择/是").GetComponent<CanvasGroup>().alpha);
        PlayerLoop.Advance(2.01f);
        // The bar shows remaining time out of 15 s, so after about 2 s it reads 13/15.
        Assert.Equal(13f / 15f, GameObject.FindGameObjectWithTag("血条").GetComponent<Slider>().value, 3);
        Answer(q, true);
        PlayerLoop.Advance(2.1f);
        // The timer is back at 15 for the second question.
        Assert.Equal(15f, q.currentTime);
        Answer(q, true);
        // Two right answers with the stored streak at 3 add 4 plus 12 and raise the streak to 4.
        Assert.Equal(150 + 4 + 12, PlayerPrefs.GetInt("elo_VoiceLogicRank"));
        Assert.Equal(4, PlayerPrefs.GetInt("VL_eloSpeed"));
        Assert.True(AdvanceUntil(() => PlayerLoop.Scene == "DanShow", 10));
        Assert.Empty(PlayerLoop.Errors);
    }

    [Fact]
    public void WrongAnswerOrTimeOutLowersEloByFiveAndCutsTheStreak()
    {
        question q = Ranked(3);
        PlayerPrefs.SetInt("VL_eloSpeed", 7);
        Answer(q, false);
        // From elo 3 the 5-point loss stops at 0, and streak 7 falls to 1.
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("elo_VoiceLogicRank"), PlayerPrefs.GetInt("VL_eloSpeed")));

        PlayerLoop.Reset();
        GameManager.Instance = null;
        q = Ranked(120);
        Assert.True(AdvanceUntil(() => q.CountTimeStart, 20));
        // Letting the 15 s run out counts as a wrong answer: elo 120 drops to 115 and the 没时间了
        // clip is set.
        Assert.True(AdvanceUntil(() => q.overTime, 16));
        Assert.Equal(115, PlayerPrefs.GetInt("elo_VoiceLogicRank"));
        Assert.Equal("没时间了", q.GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void BeginnersSeeTheFirstClueWrittenOut()
    {
        question q = Ranked(30);
        List<string> clue = Clues(q)[0];
        // The synced text must end with the first clue's relation and start with its first name.
        Assert.True(AdvanceUntil(() => Text("Canvas/QuestionContent/同步文字").EndsWith(clue[2]), 10));
        Assert.StartsWith(clue[0], Text("Canvas/QuestionContent/同步文字"));
        Assert.True(AdvanceUntil(() => q.CountTimeStart, 10));
        Assert.Equal(1f, GameObject.Find("Canvas/提示").GetComponent<CanvasGroup>().alpha);
        // The hint rebuilds the clue with 比…的年龄 for age clues and 和…的性格 for personality clues.
        Assert.Equal(Text("Canvas/提示/Text"), clue[0] + (clue[2] == "大" || clue[2] == "小" ? "比" + clue[1] + "的年龄" : "和" + clue[1] + "的性格") + clue[2]);
    }

    [Fact]
    public void CluesNeverContradictAndTheQuestionFollowsThem()
    {
        // Clues are generated randomly, so 40 fresh rounds at elo 800, eight clues each, are
        // checked.
        for (int round = 0; round < 40; round++)
        {
            PlayerLoop.Reset();
            GameManager.Instance = null;
            question q = Ranked(800);
            Assert.Equal(8, Clues(q).Count);
            foreach (List<string> c in Clues(q))
            {
                if (c[2] == "大" || c[2] == "小")
                {
                    // For 大 the first name is older, and for 小 the second. CheckAnswerByRela(a, b)
                    // means a is older than b, so (younger, older) must be false or the stored
                    // links would contradict the clue.
                    string older = c[2] == "大" ? c[0] : c[1], younger = c[2] == "大" ? c[1] : c[0];
                    Assert.False(q.CheckAnswerByRela(younger, older), string.Join(",", c));
                }
                else
                {
                    // The opposite relation must not also hold: a 相似 pair must not test as
                    // opposite, and a 相反 pair must not test as similar.
                    Assert.False(q.CheckAnswerByOps(new List<string> { c[0], c[1] }, c[2] == "相似" ? "ops" : "same"), string.Join(",", c));
                }
            }
            Assert.True(AdvanceUntil(() => q.CountTimeStart, 60));
            string asked = GameObject.FindGameObjectWithTag("question").GetComponent<Text>().text;
            // Splitting on the connective words leaves the two names first; for example, 甲比乙年龄大吗?
            // gives 甲 and 乙.
            string[] names = asked.Split(new[] { "比", "和", "年龄", "性格" }, System.StringSplitOptions.None);
            var pair = new List<string> { names[0], names[1] };
            // "Older?" maps to Rela(first, second), "younger?" to Rela(second, first), and 相似 or
            // 相反 to the matching Ops check; the result must equal RightAnswer.
            bool holds = asked.EndsWith("年龄大吗?") ? q.CheckAnswerByRela(names[0], names[1])
                : asked.EndsWith("年龄小吗?") ? q.CheckAnswerByRela(names[1], names[0])
                : q.CheckAnswerByOps(pair, asked.EndsWith("相似吗?") ? "same" : "ops");
            Assert.Equal(q.RightAnswer, holds);
        }
    }

    [Fact]
    public void AgeChainsJoinEndToEnd()
    {
        question q = new GameObject("q").AddComponent<question>();
        q.SaveComparThey(new List<string> { "甲", "乙", "大" });
        q.SaveComparThey(new List<string> { "丙", "丁", "小" });
        Assert.True(q.CheckAnswerByRela("甲", "乙"));
        // 甲>乙 and 丁>丙 are separate chains, so 甲 and 丙 cannot yet be compared.
        Assert.False(q.CheckAnswerByRela("甲", "丙"));
        q.SaveComparThey(new List<string> { "丙", "甲", "大" });
        // 丙>甲 joins them into 丁>丙>甲>乙, which makes 丁 older than 乙.
        Assert.True(q.CheckAnswerByRela("丁", "乙"));
        q.SaveComparThey(new List<string> { "戊", "乙", "小" });
        q.SaveComparThey(new List<string> { "己", "丁", "大" });
        // 戊<乙 extends the tail and 己>丁 the head, giving 己>丁>丙>甲>乙>戊, so 己 is older than 戊 but not
        // the reverse.
        Assert.Equal(new[] { true, true, false }, new[] { q.CheckAnswerByRela("乙", "戊"), q.CheckAnswerByRela("己", "戊"), q.CheckAnswerByRela("戊", "己") });
    }

    [Fact]
    public void AnAgeChainWhosePairsWereAllNamedCanStillBeAskedAbout()
    {
        question q = new GameObject("q").AddComponent<question>();
        foreach (var clue in new[] { new List<string> { "甲", "乙", "大" }, new List<string> { "乙", "丙", "大" }, new List<string> { "甲", "丙", "大" } })
        {
            Clues(q).Add(clue);
            q.SaveComparThey(clue);
        }
        // All three pairs of 甲>乙>丙 are stated directly, yet checkIsRelation must still report 甲
        // and 丙 as related.
        Assert.True((bool)typeof(question).GetMethod("checkIsRelation", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(q, new object[] { "甲", "丙" }));
    }

    [Fact]
    public void PersonalityGroupsJoinKeepingEveryRelation()
    {
        question q = new GameObject("q").AddComponent<question>();
        q.SaveOpsThey(new List<string> { "甲", "乙", "相反" });
        q.SaveOpsThey(new List<string> { "丙", "丁", "相似" });
        q.SaveOpsThey(new List<string> { "乙", "丙", "相似" });
        // These links form two sides: 乙, 丙 and 丁 are similar, 甲 is opposite them, and 戊 being
        // opposite 丁 puts 戊 with 甲, as the checks below confirm.
        q.SaveOpsThey(new List<string> { "戊", "丁", "相反" });
        var same = new[] { ("乙", "丙"), ("乙", "丁"), ("甲", "戊") };
        var opposite = new[] { ("甲", "乙"), ("甲", "丁"), ("乙", "戊") };
        foreach (var (a, b) in same) Assert.True(q.CheckAnswerByOps(new List<string> { a, b }, "same"), a + b);
        foreach (var (a, b) in opposite) Assert.True(q.CheckAnswerByOps(new List<string> { a, b }, "ops"), a + b);
        Assert.True(q.OpsHasThey(new List<string> { "戊", "甲" }));
    }

    [Fact]
    public void PairsLinkedThroughOtherNamesCountAsKnown()
    {
        question q = new GameObject("q").AddComponent<question>();
        q.SaveComparThey(new List<string> { "甲", "乙", "大" });
        q.SaveComparThey(new List<string> { "乙", "丙", "大" });
        q.SaveOpsThey(new List<string> { "丁", "戊", "相似" });
        q.SaveOpsThey(new List<string> { "戊", "己", "相反" });
        // A pair counts as known when a chain or group links it: 丙 and 甲 through 乙, and 己 and 丁
        // through 戊. 甲 and 丁 belong to unlinked structures.
        Assert.True(q.ListHasThey(new List<string> { "丙", "甲" }));
        Assert.True(q.ListHasThey(new List<string> { "己", "丁" }));
        Assert.False(q.ListHasThey(new List<string> { "甲", "丁" }));
    }

    [Fact]
    public void TutorialAdvancesByItsButtonsThenStartsTheGame()
    {
        GameManager.isGuiding = true;
        question q = Ranked(100);
        var steps = Object.FindObjectOfType<CLStepController>();
        Assert.Equal(1f, GameObject.Find("Canvas/Mask").GetComponent<CanvasGroup>().alpha);
        // The tutorial stops at step 5 and again at step 9 for one of its two buttons; each press
        // moves it on one step, and the mask fades once the guide is over.
        Assert.True(AdvanceUntil(() => steps.step_current == 5, 40));
        Assert.Equal(1f, GameObject.Find("Canvas/教程按钮").GetComponent<CanvasGroup>().alpha);
        Click("Canvas/教程按钮/否");
        PlayerLoop.Frame();
        Assert.Equal(6, steps.step_current);
        Assert.Equal(0f, GameObject.Find("Canvas/教程按钮").GetComponent<CanvasGroup>().alpha);

        Assert.True(AdvanceUntil(() => steps.step_current == 9, 40));
        Click("Canvas/教程按钮/是");
        PlayerLoop.Frame();
        Assert.Equal(10, steps.step_current);
        Assert.True(AdvanceUntil(() => q.VL_guide_over, 20));
        Assert.True(AdvanceUntil(() => q.CountTimeStart, 20));
        Assert.Equal(0f, GameObject.Find("Canvas/Mask").GetComponent<CanvasGroup>().alpha);
        Assert.Empty(PlayerLoop.Errors);
    }
}
