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
    }

    public void Dispose()
    {
        PlayerLoop.Reset();
    }

    protected static GameManager StartGameManager()
    {
        return new GameObject("GameManager").AddComponent<GameManager>();
    }
}
