using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the player with typed lines and reads what it prints, as a user would.
public abstract class PlayerTest
{
    readonly StringWriter output = new StringWriter();
    protected Player player;

    protected PlayerTest()
    {
        Launch(null);
    }

    protected void Launch(string prefsFile)
    {
        player = new Player(output, prefsFile);
    }

    // What was printed since the last call: the start-up, then each call's commands.
    protected string Run(params string[] lines)
    {
        foreach (string line in lines)
            player.Run(line);
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        screen = printed.Substring(printed.LastIndexOf("\n[") + 1);
        return printed;
    }

    // The screen that the last command printed.
    protected string screen;

    protected static T Script<T>(string name) where T : Component
    {
        return (T)GameObject.Find(name).GetComponent(typeof(T).Name);
    }
}
