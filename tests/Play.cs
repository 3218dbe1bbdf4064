using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the example's scene and starting save, and plays it by its lines.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        Random.InitState(7);
        Scene.Build();
    }

    protected static T PD<T>() where T : Component => GameObject.Find("PlayerData").GetComponent<T>();

    protected static T OD<T>() where T : Component => GameObject.Find("OtherData").GetComponent<T>();

    /// <summary>Each line as the example takes it; the screen after the last.</summary>
    protected static string Do(params string[] lines)
    {
        string screen = Scene.Show();
        foreach (string line in lines)
        {
            screen = Scene.Do(line);
        }
        return screen;
    }

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static int Count(string name) => GameObject.Find("1").transform.children.Count(t => t.name == name);
}
