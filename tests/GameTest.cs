using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a scene of the example on the one engine, and fails on any script error.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Scenes.Register();
        UnityEngine.Random.InitState(7);
        MyGameController.persistentScore = 0;
        Engine.QuitRequested = false;
        Engine.Errors.Clear();
        Engine.Sounds.Clear();
    }

    public void Dispose() => Assert.Empty(Engine.Errors);

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static GameObject Find(string tag) => GameObject.FindGameObjectWithTag(tag);
    protected static T Find<T>(string tag) => Find(tag).GetComponent<T>();
    protected static GameObject[] All(string tag) => GameObject.FindGameObjectsWithTag(tag);
    protected static void Press(KeyCode key) { Engine.Run(0, key); Engine.Run(0); }
    protected static MyGameController Controller => Find<MyGameController>("MyGameController");
    protected static Interaction Player => Find<Interaction>("Player");

    /// <summary>A level whose spawners send nothing for a long while, so only what the test places is flying.</summary>
    protected static void QuietLevel(string name = "Fase_01")
    {
        Engine.LoadScene(name);
        foreach (var spawner in All("Spawner")) spawner.GetComponent<GaivotaSpawner>().spawnDelay = 1000;
        Engine.Run(0);
    }

    protected static GameObject Named(string name) => Engine.Live.First(g => g.name == name);
    protected static GaivotaSpawner Spawner(string name) => Named(name).GetComponent<GaivotaSpawner>();
    protected static PlayerShotSpawner Shooter => Named("ShotSpawner").GetComponent<PlayerShotSpawner>();
    protected static GameObject Coco => Spawner("SpawnerLateral").gaivotaDefeca.GetComponent<GaivotaHorizontal>().cocoPrefab;

    /// <summary>Drops a gull or a dropping onto the table (or umbrella) below x and lets it land.</summary>
    protected static void HitFromAbove(GameObject prefab, float x = 0)
    {
        Place(prefab, x, 0, 0, -3);
        Engine.Run(.6f);
    }

    protected static GameObject Place(GameObject prefab, float x, float y, float vx = 0, float vy = 0)
    {
        var copy = UnityEngine.Object.Instantiate(prefab);
        copy.transform.position = new Vector3(x, y, 0);
        copy.GetComponent<Rigidbody2D>().velocity = new Vector2(vx, vy);
        return copy;
    }
}
