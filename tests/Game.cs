using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as examples/Host does (its scenes, its commands) on a PlayerPrefs file of its own, and ends
/// every object and that file afterwards.
/// </summary>
public sealed class Game : IDisposable
{
    readonly string _prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");

    /// <summary>With start false, the test may write PlayerPrefs first and then call Start.</summary>
    public Game(bool start = true)
    {
        Engine.Reset();
        Engine.PlayerPrefsPath = _prefs;
        Advertisement.Ready = true;
        Advertisement.Shown.Clear();
        Scenes.RegisterAll();
        if (start)
        {
            Start();
        }
    }

    public void Start(string scene = "StartScene")
    {
        SceneManager.LoadScene(scene);
        Engine.Step();
    }

    /// <summary>Runs host commands in order and returns what they printed.</summary>
    public string Do(params string[] lines)
    {
        return string.Join("\n", lines.Select(Commands.Run));
    }

    public static GameObject Find(string name)
    {
        return Commands.Find(name);
    }

    public static T Get<T>(string name)
    {
        return Commands.Find(name).GetComponent<T>();
    }

    /// <summary>Runs a test under the device culture of that name, then puts the culture back.</summary>
    public static void InCulture(string name, Action test)
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            CultureInfo.CurrentCulture = new CultureInfo(name);
            test();
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    public void Dispose()
    {
        Engine.Reset();
        File.Delete(_prefs);
    }
}
