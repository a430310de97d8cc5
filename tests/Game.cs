using System;
using System.IO;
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

    protected static GameManager StartGameManager()
    {
        return new GameObject("GameManager").AddComponent<GameManager>();
    }
}
