/*
 * Plays the CubeLogicRank scene through the stubbed player loop and checks it against the puzzle
 * that StFunction holds: RightArr is the target pattern, grid the shown cells and stars the clue
 * objects. Each test first calls Ranked, which gives a fresh player an elo and a dan, opens the
 * scene and runs one frame so the puzzle exists before it is read. Runs, Row and Column turn the
 * target or the shown cells into run lengths, so the tests derive the expected clues and hints
 * themselves instead of fixing a pattern.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CubeLogicTests : Game
{
    /// <summary>
    /// The prefs are set before Open so the scene finds them, and the frame after it lets the scene
    /// build the puzzle the tests read next.
    /// </summary>
    static void Ranked(int elo, string dan)
    {
        NewPlayer();
        PlayerPrefs.SetInt("elo_CubeLogicRank", elo);
        PlayerPrefs.SetString("dan_CubeLogicRank", dan);
        Open("CubeLogicRank");
        PlayerLoop.Frame();
    }

    static void Tap(int x, int y)
    {
        // x and y are grid coordinates passed as the tap position on Table/Cubes, and the assert
        // fails the test when the tap hits nothing.
        Assert.True(PlayerLoop.Tap(GameObject.Find("Table/Cubes"), new Vector3(x, y)));
    }

    /// <summary>
    /// Appending one false flushes a run that reaches the end: true, true, false, true gives 2 at
    /// the false, then 1 at the appended false, so [2, 1]. A line with no true gives an empty list.
    /// </summary>
    static List<int> Runs(IEnumerable<bool> line)
    {
        var runs = new List<int>();
        int run = 0;
        foreach (bool on in line.Append(false))
        {
            if (on) run++;
            else if (run > 0)
            {
                runs.Add(run);
                run = 0;
            }
        }
        return runs;
    }

    /// <summary>
    /// x indexes the first dimension and y the second, so Row walks a[0..n-1, y] and Column walks
    /// a[x, 0..n-1].
    /// </summary>
    static IEnumerable<bool> Row(bool[,] a, int y) { return Enumerable.Range(0, a.GetLength(0)).Select(x => a[x, y]); }

    static IEnumerable<bool> Column(bool[,] a, int x) { return Enumerable.Range(0, a.GetLength(1)).Select(y => a[x, y]); }

    [Fact]
    public void SolvedPuzzleRaisesEloPlaysTheWinAndGoesOn()
    {
        Ranked(190, "平凡");
        PlayerPrefs.SetInt("CL_eloSpeed", 2);
        var table = Object.FindObjectOfType<Table>();
        Assert.Equal((4, 4), (StFunction.RightArr.GetLength(0), table.cubelevel));
        // Two seconds in, CurrentTime must still be below AllTime, so the solve below happens
        // before the timer runs out.
        PlayerLoop.Advance(2);
        Assert.True(table.CurrentTime < table.AllTime);

        bool[,] target = StFunction.RightArr;
        // Tapping each target cell exactly once solves the puzzle with no wrong fill.
        for (int x = 0; x < 4; x++)
            for (int y = 0; y < 4; y++)
                if (target[x, y]) Tap(x, y);
        Assert.True(ClickCubes.Finished);
        Assert.Equal("shengli", Object.FindObjectOfType<ClickCubes>().GetComponent<AudioSource>().clip.name);
        // The expected elo is 190 + 5 + 8 = 203, and CL_eloSpeed must go from 2 to 3.
        Assert.Equal(190 + 5 + 8, PlayerPrefs.GetInt("elo_CubeLogicRank"));
        Assert.Equal(("见智", 3), (PlayerPrefs.GetString("dan_CubeLogicRank"), PlayerPrefs.GetInt("CL_eloSpeed")));

        // After 2.2 s as many entries as before must still be live star clones; 6.2 s later the
        // list is empty and one RandomRotation spins at 30 plus 5 per star, e.g. 70 with eight
        // stars.
        int stars = StFunction.stars.Count;
        PlayerLoop.Advance(2.2f);
        Assert.Equal(stars, StFunction.stars.Count(s => s != null && s.name == "xing(Clone)"));
        PlayerLoop.Advance(6.2f);
        var big = Object.FindObjectsOfType<RandomRotation>().Single(r => r.rotationSpeed > 30);
        Assert.Equal(30 + 5 * stars, big.rotationSpeed);
        Assert.True(big.transform.localScale.x > 1.1f);
        Assert.Empty(StFunction.stars);
        Assert.True(AdvanceUntil(() => PlayerLoop.Scene == "DanShow", 5));
        Assert.Empty(PlayerLoop.Errors);
    }

    [Theory]
    [InlineData(50, 4)]
    [InlineData(350, 6)]
    [InlineData(990, 10)]
    public void CluesAreTheRunsOfEveryRowAndColumn(int elo, int size)
    {
        Ranked(elo, "平凡");
        bool[,] target = StFunction.RightArr;
        Assert.Equal(size, target.GetLength(0));
        // The filled count is size * size * 0.45 cut to an int: 7.2 gives 7 for size 4, and 16.2
        // gives 16 for size 6.
        Assert.Equal((int)(size * size * 0.45f), target.Cast<bool>().Count(b => b));
        // A row's clues sit left of the grid (x below 0) on that row's y, in x order; a column's
        // clues sit at y of size and beyond on that column's x, in y order. Each is named x plus
        // its run length, and a line with no filled cell shows one x0.
        var clues = StFunction.stars.Select(s => (s.position.x, s.position.y, s.name)).ToList();
        for (int i = 0; i < size; i++)
        {
            var row = Runs(Row(target, i)).DefaultIfEmpty(0).ToList();
            var shownRow = clues.Where(c => c.y == i && c.x < 0).OrderBy(c => c.x).Select(c => c.name).ToList();
            Assert.Equal(row.Select(r => "x" + r + "(Clone)"), shownRow);
            var column = Runs(Column(target, i)).DefaultIfEmpty(0).ToList();
            var shownColumn = clues.Where(c => c.x == i && c.y >= size).OrderBy(c => c.y).Select(c => c.name).ToList();
            Assert.Equal(column.Select(r => "x" + r + "(Clone)"), shownColumn);
        }
    }

    [Fact]
    public void TapsFillAndClearAndHintsFollowTheLinesThatAreRight()
    {
        Ranked(100, "平凡");
        bool[,] target = StFunction.RightArr;
        // grid is read again after each tap through this same reference, so the test relies on
        // taps changing the cells of this array.
        Transform[,] grid = StFunction.grid;
        int y0 = Enumerable.Range(0, 4).First(y => Row(target, y).Any(b => b));
        var taps = Enumerable.Range(0, 4).Where(x => target[x, y0]).Select(x => (x, y0)).ToList();
        int spare = Enumerable.Range(0, 4).First(x => !target[x, y0]);
        // Tapping spare twice fills it and then clears it, so the last two sounds must be show and
        // disappear.
        taps.Add((spare, y0));
        taps.Add((spare, y0));
        var sounds = new List<string>();
        foreach (var (x, y) in taps)
        {
            Tap(x, y);
            sounds.Add(Object.FindObjectOfType<ClickCubes>().GetComponent<AudioSource>().clip.name);
            bool[,] filled = new bool[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    filled[i, j] = grid[i, j] != null && grid[i, j].name == "fx(Clone)";
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    // A cell must show a hint exactly when it is empty and its row or column
                    // already has the target's runs; a row with no target cells and nothing filled
                    // matches, both run lists being empty.
                    bool right = Runs(Row(target, j)).SequenceEqual(Runs(Row(filled, j))) || Runs(Column(target, i)).SequenceEqual(Runs(Column(filled, i)));
                    Assert.Equal(!filled[i, j] && right, grid[i, j] != null && grid[i, j].name == "tian(Clone)");
                }
        }
        // After the clear, row y0 matches the target again, so the spare cell, now empty, must
        // show a hint.
        Assert.Equal("tian(Clone)", grid[spare, y0].name);
        Assert.Equal(new[] { "show", "disappear" }, sounds.Skip(sounds.Count - 2));
    }

    [Fact]
    public void NoHintsFromTheMiddleOfTheTier()
    {
        // At elo 150, unlike at 100 above, completing a row leaves no hint cell anywhere.
        Ranked(150, "平凡");
        bool[,] target = StFunction.RightArr;
        int y0 = Enumerable.Range(0, 4).First(y => Row(target, y).Any(b => b));
        for (int x = 0; x < 4; x++) if (target[x, y0]) Tap(x, y0);
        Assert.DoesNotContain(StFunction.grid.Cast<Transform>(), t => t != null && t.name == "tian(Clone)");
    }

    [Fact]
    public void TutorialAdvancesOnTheHighlightedCellsThenGoesOn()
    {
        // The flag is set before the scene opens; with it the mask is fully shown and the table's
        // first child stays inactive.
        GameManager.isGuiding = true;
        Ranked(100, "平凡");
        var steps = Object.FindObjectOfType<CLStepController>();
        Assert.Equal(1f, GameObject.Find("Canvas/Mask").GetComponent<CanvasGroup>().alpha);
        Assert.False(GameObject.Find("Table").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(AdvanceUntil(() => steps.step_current == 2, 30));
        int before = 0;
        // Each pair is a board cell and the step its click leads to: once the hand shows on Image
        // (14) the step is 2 and the click makes it 3. Between pairs the step also advances by
        // time alone, e.g. from 5 to 6 before Image (20).
        foreach (var (cell, next) in new[] { (14, 3), (16, 4), (17, 5), (20, 7), (22, 9) })
        {
            Assert.True(AdvanceUntil(() => GameObject.Find("Canvas/board/Image (" + cell + ")/hand") != null, 5), "no hand on " + cell);
            // A tap on the cell clicked in the round before, or on Image (0) in the first round,
            // must hit nothing while another cell is highlighted.
            Assert.False(PlayerLoop.Tap(GameObject.Find("Canvas/board/Image (" + before + ")")), "the mask lets a tap outside its hole through");
            Assert.Equal(next - 1, steps.step_current);
            Click("Canvas/board/Image (" + cell + ")");
            PlayerLoop.Frame();
            Assert.Equal(next, steps.step_current);
            Assert.Equal("dianguode", GameObject.Find("Canvas/board/Image (" + cell + ")").GetComponent<Image>().sprite.name);
            before = cell;
        }
        // Image (10) then gets a gesture clone, the step reaches 12 with that cell shown as
        // table_cube, and after step 14 the scene leaves for DanShow.
        Assert.True(AdvanceUntil(() => GameObject.Find("Canvas/board/Image (10)/gestureNoAnim(Clone)") != null, 10));
        Assert.True(AdvanceUntil(() => steps.step_current == 12, 10));
        Assert.Equal("table_cube", GameObject.Find("Canvas/board/Image (10)").GetComponent<Image>().sprite.name);
        Assert.True(AdvanceUntil(() => steps.step_current == 14, 10));
        Assert.True(AdvanceUntil(() => PlayerLoop.Scene != "CubeLogicRank", 15));
        Assert.Equal("DanShow", PlayerLoop.Scene);
        Assert.Empty(PlayerLoop.Errors);
    }
}
