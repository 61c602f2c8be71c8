using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine's state is global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, saved preferences in a fresh folder and the example's
/// scenes, and ends by checking that no script threw.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());

    protected GameTest()
    {
        Engine.Reset();
        Application.persistentDataPath = folder;
        ObjectPoolManager.Instance.objectsPool.Clear();
        // Statics that only a run scene resets start as a new process has them.
        MainMenu.isSound = MainMenu.isMusic = MainMenu.isCoinSound = true;
        ObstacleDetection.isGameOver = false;
        CoinDetection.currentScore = 0;
        CoinDetection.currentCoinsScore = CoinDetection.currentGemScore = 0;
        UnityEngine.Advertisements.Advertisement.Reset();
        Scenes.Register();
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>Loads a scene and runs its first frame, so every Start has run.</summary>
    protected static void Load(int scene)
    {
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>One typed player action, as the example reads it.</summary>
    protected static void Act(string line) => Program.Act(line.Split(' ', 3));

    /// <summary>Stores a value the way the game does, with the key set every script assigns.</summary>
    protected static void Store(string key, int value)
    {
        CryptograpicEncryption.keys = new[] { "KEY_PLACEHOLDER_1", "KEY_PLACEHOLDER_2", "KEY_PLACEHOLDER_3", "KEY_PLACEHOLDER_4", "KEY_PLACEHOLDER_5" };
        CryptograpicEncryption.SetInt(key, value);
    }

    protected static int Stored(string key) => CryptograpicEncryption.GetInt(key);

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static string TextOf(string name) => Get<UnityEngine.UI.Text>(name).text;
}

/// <summary>Starts a run as the player does: the run scene, then the start button.</summary>
public abstract class RunTest : GameTest
{
    protected static Animator Modi => Get<Animator>("Modi");
    protected static Vector3 Position => GameObject.Find("Modi").transform.position;

    protected static void StartRun(int scene = 3)
    {
        Load(scene);
        Act("click GameplayUIManager.StartGame");
        Engine.Frames(10);
    }
}
