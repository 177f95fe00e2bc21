using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does: empty prefs, scene 0, then frames and clicks.
/// </summary>
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Engine.Reset();
        PlayerPrefs.file = null;
        PlayerPrefs.DeleteAll();
        ConsoliAds.Instance.adsAvailable = true;
        System.Console.SetOut(log);
        Program.Start();
    }

    protected static void Wait(float seconds) => Program.Frames(seconds);

    protected static void Frame() => Engine.Frame(Program.Step);

    protected static void Click(string target, string argument = null)
    {
        Program.Click(target, argument);
        Frame();
    }

    protected static GameManager Game => GameManager.Instance;

    protected static string Shown =>
        string.Join(",", GameManager.UI.screens.Where(s => s.gameObject.activeSelf).Select(s => s.screenName));

    protected static Transform Vehicle => GameManager.player.transform;

    /// <summary>Splash over, main menu shown.</summary>
    protected static void ToMenu() => Wait(2.5f);

    /// <summary>From the menu into a level, as the player clicks it; the loading screen is showing.</summary>
    protected static void Play(int level, int mode = 1)
    {
        ToMenu();
        Game.mode = mode;
        PlayerPrefs.SetInt(AppConstants.LEVEL, System.Math.Max(level, PlayerPrefs.GetInt(AppConstants.LEVEL)));
        Click("MainMenu.OnPlayButton");
        Click("LevelSelection.OnLevelButton1", level.ToString());
        Frame();
    }

    /// <summary>A clone of a spawner's template placed at the position, as the spawner places it.</summary>
    protected static GameObject Spawn(GameObject template, Vector3 position) =>
        Object.Instantiate(template, position, Quaternion.identity);

    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
}
