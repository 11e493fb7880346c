using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in is one static world: no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh prefs file and the game's state as a new start leaves it, then drives the example host.
public abstract class HostTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    protected readonly Host host = new Host();

    protected HostTest()
    {
        // A fresh file per test keeps prefs written by one test out of the next; Dispose deletes
        // it again.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        // With no "lang" pref the texts follow the UI culture, so it is pinned here to get the
        // English strings the tests expect.
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Manager.Reset();
        Manager.gameType = (int)Types.Classic;
        BeamTool.snapCounter = BeamTool.beamCounter = 0;
        General.isSolid = true;
        Time.timeScale = 1;
        Input.SetMouseButton(false);
        Application.internetReachability = NetworkReachability.NotReachable;
        // Output is captured from here on; Run returns only the part printed after it started.
        Console.SetOut(output);
    }

    /// <summary>Starts a level scene and closes its tutorial or unlock popup, as a player would.</summary>
    protected void StartLevel(int level)
    {
        host.Start(level);
        Run("click TutorialCanvas/Cross", "click UnlockedCanvas/Cross");
    }

    /// <summary>Presses at the first point and lets go at the second.</summary>
    protected string Draw(string from, string to) => Run("down " + from, "up " + to);

    /// <summary>
    /// Counts lines that start with `what`. Three such lines split the text into four pieces, hence
    /// the minus one. A match on the very first line is not counted.
    /// </summary>
    protected static int Count(string shown, string what) => shown.Split("\n" + what).Length - 1;

    /// <summary>Runs host commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands) host.Run(command);
        return output.ToString().Substring(start);
    }

    public void Dispose()
    {
        // The console is restored first, so output from other tests is no longer captured here.
        Console.SetOut(console);
        File.Delete(PlayerPrefs.path);
    }
}
