// Test helpers: each test starts from an empty engine stand-in and steps its frame loop.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Frame
{
    protected Frame()
    {
        EngineLoop.Reset();
        Debug.echo = false;
    }

    /// <summary>A child object with the component, as a scene would hold it.</summary>
    protected static T Child<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    protected static void Run(float seconds) { EngineLoop.Run(seconds, 0.02f); }

    protected static bool Alive(string name) { return EngineLoop.AllObjects().Any(o => o.name == name); }
}
