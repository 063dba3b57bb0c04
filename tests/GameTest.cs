using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine, its own PlayerPrefs file and the example's build list.
/// The time server's host is sent to a missing folder, so the time falls back to this machine's clock.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string folder = Directory.CreateTempSubdirectory("pinball").FullName;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(folder, "prefs.txt"));
        Environment.SetEnvironmentVariable("WWW_MAP", "api.timezonedb.com=" + Path.Combine(folder, "none"));
        Host.Reset();
        PluginService.Instance = null;
        EZ_Time.isReady = false;
        LanguageDictionary.stringList = new System.Collections.Generic.Dictionary<string, string>();
        AudioSource.played.Clear();
        AndroidJavaObject.calls.Clear();
        Scenes.Register();
    }

    /// <summary>A build list whose last table, number n, also holds the given parts; that table is loaded.</summary>
    protected static void Table(int n, Action parts)
    {
        Host.Reset();
        PluginService.Instance = null;
        Scenes.Register(n, parts);
        Host.LoadScene(n);
    }

    /// <summary>No script may have thrown: the engine would only have logged it.</summary>
    public void Dispose()
    {
        Directory.Delete(folder, true);
        Assert.Empty(Host.errors);
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    protected static GameObject Obj(string name) => GameObject.Find(name);
    protected static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;
    protected static int Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
    protected static PluginService Service => PluginService.Instance;

    /// <summary>Adds a part to the running scene as the scene file would hold it: Awake runs after setup.</summary>
    protected static T Add<T>(string name, Action<T> setup = null, Transform parent = null) where T : Component, new()
    {
        T c = null;
        Host.Build(() => { c = Scenes.Make(name, parent).AddComponent<T>(); setup?.Invoke(c); });
        return c;
    }

    /// <summary>A part built inside a scene builder (whose Build runs Awake afterwards).</summary>
    protected static T Part<T>(string name, Action<T> setup = null) where T : Component, new()
    {
        var c = Scenes.Make(name).AddComponent<T>();
        setup?.Invoke(c);
        return c;
    }

    /// <summary>Runs the first frame and puts the ball in play.</summary>
    protected static void Play()
    {
        Host.Step();
        UnityEngine.Object.FindObjectOfType<Spring>().ready = false;
    }

    protected static GameObject Ball => UnityEngine.Object.FindObjectOfType<Diepoint>().ball;
    protected static Rigidbody2D Body => Ball.GetComponent<Rigidbody2D>();
    protected static Score Sc => UnityEngine.Object.FindObjectOfType<Score>();

    /// <summary>Loads a scene and runs its first frame (Start).</summary>
    protected static void Load(int scene)
    {
        Host.LoadScene(scene);
        Host.Step();
    }

    /// <summary>One press of Escape: down for a frame, then released.</summary>
    protected static void Escape()
    {
        Input.Press(KeyCode.Escape);
        Host.Step();
        Input.Release(KeyCode.Escape);
        Host.Step();
    }

    /// <summary>The ball falls past the drain.</summary>
    protected static void Drain()
    {
        Ball.transform.position = new Vector3(0, -8, 0);
        Host.Step(2);
    }

    /// <summary>Steps frames until the condition holds, waiting for real time where the game waits for I/O.</summary>
    protected static void Until(Func<bool> done, int frames = 500)
    {
        for (int i = 0; i < frames && !done(); i++) { Host.Step(); System.Threading.Thread.Sleep(2); }
        Assert.True(done());
    }
}
