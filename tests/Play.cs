using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// Plays the game through the start (example/), as a player would: the shipped data, a fresh save folder, input lines.
public static class Play
{
    /// <summary>
    /// This is filled by the handler that NewGame adds and cleared by each NewGame. Do checks it
    /// after every line.
    /// </summary>
    public static readonly List<string> Errors = new List<string>();

    // The engine without a scene, its folders in a new temporary folder, the game's statics as a new process has them.
    public static void FreshEngine()
    {
        Host.Reset();
        ResetStatics();
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Host.SetPaths(folder, folder, folder);
    }

    // The game's statics reset as DataManager's reset does (a process of its own would start with them empty).
    public static void ResetStatics()
    {
        CompetitionManager.HardReset();
        MailManager.HardReset();
        TickerTapeList.HardReset();
        TransferMarket.HardReset();
        StaffTransferMarket.HardReset();
        YouthManager.HardReset();
        FixtureManager.HardReset();
        // The jobs list becomes eight empty slots.
        typeof(JobManager).GetField("_currentJobs", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Job[8]);
    }

    // A first run: boot, load the data files, the "User Creation" scene.
    public static void NewGame([CallerFilePath] string source = "")
    {
        Host.Reset();
        Errors.Clear();
        Host.LogMessage += (kind, text) => { if (kind == "Exception") Errors.Add(text); };
        ResetStatics();
        // Each boot gets its own save folder, named by a GUID.
        string save = Path.Combine(Path.GetTempPath(), "fm-test-" + Guid.NewGuid().ToString("N"));
        Program.Boot(save, Path.Combine(Path.GetDirectoryName(source), "..", "src", "Assets", "StreamingAssets"));
        Assert.Equal("User Creation", Scenes.Current);
    }

    // A new manager takes the first job the list offers: the Game Hub of that club.
    public static Club Hired()
    {
        NewGame();
        Do("NewGame_Panel._inputFirstName = Sam", "NewGame_Panel._inputLastName = Carter", "NewGame_Panel._inputNationality = English",
           "NewGame_Panel.NewGame_Pressed", "JobsScreen_Panel.BringIn", "JobButton[0]._toggle = on", "JobButton[0].OnToggle",
           "JobsScreen_Panel.SeeMore_Pressed");
        // The interview takes six accepts before the club overview.
        for (int i = 0; i < 6; i++) Do("InterviewPanel.OnAccept");
        Do("ClubOverviewPanel.ApplyPressed");
        Assert.Equal("Game Hub", Scenes.Current);
        return GameManager.Instance.GetMyClub();
    }

    // Each line as the player types it; a handler's exception fails the test.
    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            try
            {
                Program.Input(line);
            }
            catch (TargetInvocationException e)
            {
                // Input reaches handlers through reflection, so the handler's own exception is
                // rethrown in place of the reflection wrapper.
                throw e.InnerException;
            }
            Program.Run();
            Assert.True(Errors.Count == 0, line + "\n" + string.Join("\n", Errors));
        }
    }

    // The active instance of a component, as the start numbers them.
    public static T Get<T>(int index = 0) where T : Component
    {
        return (T)Program.Active(typeof(T))[index];
    }
}
