using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty stand-in, with no saved prefs and a fixed seed.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Random.InitState(7);
        Census.Spawned.Clear();
    }

    protected static string ActiveScene => SceneManager.GetActiveScene().name;

    /// <summary>A new object holding one component.</summary>
    protected static T Make<T>(string name = "obj") where T : Component, new() => new GameObject(name).AddComponent<T>();

    protected static void Frames(int count, float seconds = 1f / 30)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step(seconds);
        }
    }

    protected static void Click(float seconds = 1f / 30)
    {
        Input.PressMouseButton(0);
        Engine.Step(seconds);
    }
}

/// <summary>Put on a prefab, it lists every copy made of it, with where the copy appeared.</summary>
public class Census : MonoBehaviour
{
    public static readonly System.Collections.Generic.List<Census> Spawned = new System.Collections.Generic.List<Census>();
    public Vector3 Origin;

    void Awake()
    {
        Origin = transform.position;
        Spawned.Add(this);
    }
}
