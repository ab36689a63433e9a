using Stubs;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh in the host and drives it with the host's commands.
/// </summary>
public abstract class HostTest
{
    protected HostTest() { Host.Start(); }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
    }

    protected static GameObject Obj(string name) { return Engine.Find(name); }
    protected static T Get<T>(string name) where T : class { return Engine.Find(name).GetComponent<T>(); }
    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    protected static string Scene { get { return Engine.SceneName; } }
}
