using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through player/ as a user would, with its own saved data.</summary>
public abstract class PlayerFixture : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid() + ".json");
    protected Player player;

    protected Player Start(string scene = "Logo", string scoresUrl = null)
    {
        player = new Player(new PlayerOptions { Scene = scene, PrefsPath = prefs, ScoresUrl = scoresUrl, Seed = 7 });
        return player;
    }

    /// <summary>Boots through Logo and Intro to the main menu.</summary>
    protected void Boot()
    {
        Start();
        Run("wait 5");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    /// <summary>Runs the commands; fails on a script's exception; gives the last output.</summary>
    protected string Run(params string[] commands)
    {
        string output = string.Empty;
        foreach (string command in commands)
        {
            output = player.Run(command);
            Assert.DoesNotContain("error:", output);
            Assert.DoesNotContain("no active object", output);
        }
        return output;
    }

    protected static ManagerStorage Storage => ManagerStorage.Instance;

    protected static string Text(string name) => Player.Find(name).GetComponent<tk2dTextMesh>().text;

    protected static bool Active(string name) => Player.Find(name) != null;

    protected static T Component<T>(string name) => Player.Find(name).GetComponent<T>();

    public void Dispose()
    {
        player?.Dispose();
        Engine.Reset();
        File.Delete(prefs);
    }
}
