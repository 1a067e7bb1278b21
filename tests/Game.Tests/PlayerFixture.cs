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
    protected void Boot(string scoresUrl = null)
    {
        Start(scoresUrl: scoresUrl);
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

    /// <summary>From the main menu into the Game scene with the ship rightClicks to the right.</summary>
    protected void StartMatch(bool campaign, int rightClicks)
    {
        Run("click Play", campaign ? "click Campaign" : "click Quickplay");
        for (int i = 0; i < rightClicks; i++) Run("click Right");
        Run("click Choose");
        if (campaign) Run("click Level01", "click Go");
        Run("wait 0.1");
        Assert.Equal("Game", Engine.SceneName);
    }

    protected static Transform Ship => Starship.Instance != null ? Starship.Instance.transform : StarshipTilt.Instance.transform;

    protected static GameObject Prefab(string tag) =>
        ManagerSpawn.Instance.prefabItens.Append(ManagerSpawn.Instance.prefabEnemies[0].GetComponent<EnemyHP>().prefabCoin).First(p => p.tag == tag);

    /// <summary>Puts a new copy of the prefab on the ship, after its own Start has placed it.</summary>
    protected GameObject PlaceOnShip(GameObject prefab)
    {
        GameObject copy = UnityEngine.Object.Instantiate(prefab);
        Run("wait 0.02");
        copy.transform.position = Ship.position;
        Run("wait 0.05");
        return copy;
    }

    protected static GameObject Enemy => ManagerSpawn.Instance.prefabEnemies[0];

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
