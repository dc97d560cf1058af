using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's commands and returns what they printed.</summary>
public static class Play
{
    public static string Run(params string[] commands)
    {
        StringWriter w = new StringWriter();
        Engine.Out = w;
        foreach (string c in commands) Host.Run(c);
        return w.ToString().Replace("\r", "");
    }

    /// <summary>A new game in the level, with the game's static state as a fresh program has it.</summary>
    public static void Level()
    {
        Well.well = 0;
        MapWin.isUnlocked = false;
        Engine.Out = TextWriter.Null;
        Host.Start();
        Run("click BtnStrat", "wait 0.1");
    }

    /// <summary>The text of the message on screen (Game.ShowMessage).</summary>
    public static string Message => Get<UnityEngine.UI.Text>("Messagetext").text;

    public static GameObject Find(string name) => Engine.objects.LastOrDefault(o => o.name == name);

    public static T Get<T>(string name) => Find(name).GetComponent<T>();
}
