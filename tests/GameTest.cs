/*
 * Gives every test a fresh start and a way to drive the game by text commands. The constructor
 * clears PlayerPrefs, selects car 1, resets the time scale and sends Console output and errors
 * into two writers. Load, Play, Mission and Started pass scenes and commands to Host, and the
 * helpers read back printed lines, objects, labels and prefs.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with fresh settings, plays through the example's host and scene builders, and fails when a
// script threw in a frame, a click or a physics message (Unity would only log it).
public abstract class GameTest : IDisposable
{
    protected const string Park = "ParkingCollider OnTriggerStay 1";
    protected const string Hit = "CarObstacleCollider OnCollisionEnter Wall";
    readonly StringWriter output = new StringWriter();
    readonly StringWriter errors = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, and parallel runs are disabled, so the shared
    /// statics reset here cannot leak from one test into the next.
    /// </summary>
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("SelectedCar", "1");
        Time.timeScale = 1;
        Console.SetOut(output);
        Console.SetError(errors);
    }

    public void Dispose() => Assert.DoesNotContain("Exception", errors.ToString());

    protected string Output => output.ToString();
    /// <summary>
    /// Counts lines that begin with the given text. Regex.Escape keeps the text literal, and
    /// Multiline lets ^ match at each line start, so Printed("ad rewardedVideo") is 1 after one ad.
    /// </summary>
    protected int Printed(string line) => Regex.Matches(Output, "^" + Regex.Escape(line), RegexOptions.Multiline).Count;

    protected static void Load(string scene, params string[] commands)
    {
        Host.Load(scene);
        Play(commands);
    }

    protected static void Play(params string[] commands)
    {
        foreach (var command in commands)
        {
            Host.Do(command);
        }
    }

    protected static T Find<T>() where T : MonoBehaviour => Host.Find<T>();
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static string Text(string name) => GameObject.Find(name).GetComponent<UILabel>().text;
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    protected static GameManager Mission(int mission, params string[] commands)
    {
        PlayerPrefs.SetInt("Mission", mission);
        Host.Load("Jungle");
        var gm = Find<GameManager>();
        Play(commands);
        return gm;
    }

    /// <summary>
    /// Closing help and waiting 4 seconds covers the countdown, which only unpauses the game after
    /// its fourth second.
    /// </summary>
    protected static GameManager Started(int mission, params string[] commands) => Mission(mission, new[] { "GameManager CloseHElpPanel", "wait 4" }.Concat(commands).ToArray());
}
