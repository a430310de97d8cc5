using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a cleared player loop and its own data folder.
public abstract class Game : IDisposable
{
    protected Game()
    {
        PlayerLoop.Reset();
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.Combine(Path.GetTempPath(), "brain-tests", Guid.NewGuid().ToString("N")));
        GameManager.Instance = null;
        GameManager.isGuiding = false;
        GameManager.isPlaying = false;
        GameManager.RanksceneOpen = false;
        GameManager.isSend = false;
        Finish.Instance = null;
        Environment.SetEnvironmentVariable("DREAMLO_URL", "http://127.0.0.1:9/lb/");
    }

    public void Dispose()
    {
        PlayerLoop.Reset();
    }

    protected static void Open(string scene)
    {
        Scenes.Register();
        PlayerLoop.LoadScene(scene);
    }

    protected static void Click(string path)
    {
        Assert.True(PlayerLoop.Tap(GameObject.Find(path)), "nothing to tap at " + path);
    }

    protected static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<UnityEngine.UI.Text>().text;
    }

    static Dreamlo.Leaderboard board;
    static string boardUrl;

    // The leaderboard stand-in on a free loopback port, started once, with the codes of src/Data.cs.
    protected static void UseLeaderboard()
    {
        // The board stays up for all later tests, but each call still sets DREAMLO_URL, since
        // every constructor points it back at port 9.
        if (board == null)
        {
            // Binding port 0 lets the system pick a free port, which is read and then released so
            // the board can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            board = new Dreamlo.Leaderboard(port, new[] { "YOUR_DREAMLO_PRIVATE_CODE=YOUR_DREAMLO_PUBLIC_CODE", "YOUR_DREAMLO_SECONDARY_PRIVATE_CODE=YOUR_DREAMLO_PIPE_PUBLIC_CODE" });
            boardUrl = "http://127.0.0.1:" + port + "/lb/";
        }
        Environment.SetEnvironmentVariable("DREAMLO_URL", boardUrl);
    }

    protected static string Board(string request)
    {
        using (var client = new HttpClient()) return client.GetStringAsync(boardUrl + request).Result;
    }

    // name -> score of a board, by its public code.
    protected static System.Collections.Generic.Dictionary<string, int> Scores(string publicCode)
    {
        var scores = new System.Collections.Generic.Dictionary<string, int>();
        LitJson.JsonData entry = LitJson.JsonMapper.ToObject(Board(publicCode + "/json"))["dreamlo"]["leaderboard"]["entry"];
        // A board with a single entry gives one object rather than an array, so that object is
        // wrapped in a one-element array.
        foreach (LitJson.JsonData e in entry.IsArray ? (System.Collections.IEnumerable)entry : new[] { entry })
        {
            scores[e["name"].ToString()] = int.Parse(e["score"].ToString());
        }
        return scores;
    }

    // A player that has chosen a name: what setName leaves behind.
    protected static string NewPlayer()
    {
        string name = "p" + Guid.NewGuid().ToString("N").Substring(0, 8);
        PlayerPrefs.SetString("userName", name);
        GameManager.UserInit();
        return name;
    }

    protected static bool AdvanceUntil(Func<bool> done, float seconds)
    {
        // done is checked before each frame and once more after the loop, so at most seconds /
        // FrameTime frames run and none run if it already holds.
        for (int i = 0; i < seconds / PlayerLoop.FrameTime && !done(); i++) PlayerLoop.Frame();
        return done();
    }

    protected static GameManager StartGameManager()
    {
        return new GameObject("GameManager").AddComponent<GameManager>();
    }
}
