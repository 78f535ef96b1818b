using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's host at a level, from its own level table, and drives it with its typed
// commands, as a player would.
public class Play
{
    public readonly StringWriter Output = new StringWriter();
    readonly Host host;

    public Play(params string[] args)
    {
        host = new Host(Output);
        host.Start(args);
    }

    public Play Do(string commands)
    {
        host.Execute(commands);
        return this;
    }

    // A race level loaded with these saved choices ("key=value", whole numbers), as the menus leave them,
    // and these start arguments (the others).
    public static Play Race(int level, params string[] choices)
    {
        Play play = new Play(choices.Where(c => !c.Contains('=')).Prepend("7_temp").ToArray());
        foreach (string choice in choices.Where(c => c.Contains('='))) PlayerPrefs.SetInt(choice.Split('=')[0], int.Parse(choice.Split('=')[1]));
        Engine.LoadLevel(level);
        return play;
    }

    public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
    public static string Text(string name) { return Get<GUIText>(name).text; }
    public static Vector3 At(string name) { return GameObject.Find(name).transform.position; }
    public static float Heading(string name) { return GameObject.Find(name).transform.eulerAngles.y; }
    // Whether the last frame's GUI drew this text, texture or (style), at this alpha if given.
    public static bool Drew(string text, float? alpha = null)
    {
        return Engine.Drawn.Any(d => d.text == text && (alpha == null || Math.Abs(d.alpha - alpha.Value) < 0.01f));
    }
    public static string[] Reports { get { return Engine.Reports.ToArray(); } }
}
