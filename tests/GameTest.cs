// Drives the game through the host's scenes and typed commands, with PlayerPrefs in a file of its own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh boot of the host with its own empty prefs file and all console output in
/// log; Dispose restores stdout and removes the file.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter stdout = Console.Out;
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        // GetTempFileName creates the file, so it is removed for PlayerPrefs.Read to find none and
        // start from an empty dictionary.
        File.Delete(prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        // Output is captured before Boot so the title's first logs, such as its music and ad
        // calls, are already in Log.
        Console.SetOut(log);
        Scenes.Boot();
    }

    public void Dispose()
    {
        Console.SetOut(stdout);
        File.Delete(prefs);
    }

    protected string Log => log.ToString();
    protected void ClearLog() => log.GetStringBuilder().Clear();
    protected string Status => Scenes.Status();
    protected static CacheManager Cache => SingletonMonoBehaviour<CacheManager>.Instance;
    protected static GameState State => SingletonMonoBehaviour<GameManager>.Instance.State;
    protected static Player Player => SingletonMonoBehaviour<PlayerController>.Instance.Player;
    /// <summary>
    /// Matches on the component's GameObject name and takes the first live match.
    /// </summary>
    protected static T Find<T>(string name) => Engine.LiveComponents().OfType<T>().FirstOrDefault(c => (c as Component).name == name);

    protected static void Do(params string[] lines)
    {
        foreach (var line in lines) Assert.True(Scenes.Execute(line), line);
    }

    protected static void Until(Func<bool> done, float seconds = 20f)
    {
        // done is checked before each step, so a condition already true steps nothing; the default
        // 20 seconds allows 1200 steps before failing.
        for (int i = 0; !done(); i++)
        {
            Assert.True(i < seconds * 60, "timed out");
            Engine.Step();
        }
    }

    protected static void RunTo(float z) => Until(() => Player.transform.position.z >= z);

    // From the title through the help to the run.
    protected static void Play(int stageNo)
    {
        Do("tap", "SelectStage " + stageNo, "wait 1", "CloseHelp");
        Until(() => State == GameState.Playing);
    }

    protected static void ToResult()
    {
        Until(() => Application.loadedLevelName == "Result");
        Engine.Step();
    }

    protected static void ShowResult(int stageNo, float score)
    {
        (Cache.StageNo, Cache.Score) = (stageNo, score);
        // Sets the cache directly and loads Result without a run; the load happens at the end of a
        // frame, so two frames are run before any check.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Result");
        Engine.Run(2 * Engine.FRAME);
    }
}
