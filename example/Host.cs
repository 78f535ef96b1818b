// The host's part: reads the typed commands, gives the engine stand-in its input for the next
// frames, runs them, and prints what the scripts asked of the device and what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Start must run before Execute: it resets the engine, sets the report counter back to 0, clears
/// the quit flag and loads the first level.
/// </summary>
public class Host
{
    readonly TextWriter output;
    /// <summary>
    /// Index into Engine.Reports of the next report to print. Flush moves it forward, so each
    /// report is printed once.
    /// </summary>
    int printed;
    /// <summary>
    /// Set by Flush when a report reads exactly "quit". After that, Execute and Run stop.
    /// </summary>
    bool quit;

    public Host(TextWriter output)
    {
        this.output = output;
        // Register returns at once after its first call, so a second Host does not register the
        // levels again.
        Levels.Register();
    }

    // [LEVEL] [android] [keyboard]: the level by index or name, 0 unless given; keyboard builds the
    // race with the phone controls unticked.
    public void Start(params string[] args)
    {
        Engine.Reset();
        printed = 0;
        quit = false;
        if (args.Contains("android")) Application.platform = RuntimePlatform.Android;
        Levels.keyboard = args.Contains("keyboard");
        // The first word that is neither option names the level, so "keyboard 4" loads "4".
        string level = args.FirstOrDefault(a => a != "android" && a != "keyboard");
        Engine.LoadLevel(level == null ? 0 : Engine.LevelIndex(level));
        // Prints what the new level's scripts reported while it loaded.
        Flush();
    }

    // Runs each line of the commands; false once quit.
    public bool Execute(string commands)
    {
        foreach (string line in commands.Split('\n'))
        {
            // A null separator splits on any white space, and RemoveEmptyEntries drops the gaps,
            // so "  wait   2" gives "wait" and "2".
            string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // This is checked before each line, so a quit reported while running an earlier line
            // stops the lines after it.
            if (quit || w.Length > 0 && w[0] == "quit") return false;
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            int frames = 0;
            // A missing word (for example "wait" with no number) throws IndexOutOfRangeException,
            // a bad number throws FormatException, and an unknown enum or key name throws
            // ArgumentException. Each of these prints "cannot read" and runs no frames.
            try { frames = Command(w); }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                output.WriteLine("cannot read: " + line.Trim());
            }
            // The input queued by earlier lines (touches, keys, axes, tilt) takes effect only in
            // these frames.
            if (frames > 0) Run(frames);
        }
        return !quit;
    }

    // Reads the command and carries it out, but for the frames to run, which it returns.
    int Command(string[] w)
    {
        switch (w[0])
        {
            // Seconds are turned into whole frames, rounded, with at least one frame. For example,
            // were FrameTime 0.02, "wait 0.5" would give 25 frames and "wait 0" would give 1.
            case "wait": return (int)Math.Max(1, Math.Round(Number(w[1]) / Engine.FrameTime));
            case "step": return 1;
            case "click": Input.Click(Number(w[1]), Number(w[2])); break;
            case "touch": Input.AddTouch(Number(w[1]), Number(w[2]), w.Length > 3 ? Named<TouchPhase>(w[3]) : TouchPhase.Stationary); break;
            case "key": foreach (string key in w.Skip(1)) Input.PressKey(key); break;
            case "axis": Input.SetAxis(w[1], Number(w[2])); break;
            case "tilt": Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), Number(w[3])); break;
            case "orient": Input.deviceOrientation = Named<DeviceOrientation>(w[1]); break;
            case "trigger":
            case "collide":
                GameObject a = Find(w[1]), b = Find(w[2]);
                // When the contact fails, the message names b if a has a collider, and otherwise
                // names a.
                if (a && b && !Engine.Contact(a, b, w[0] == "trigger")) output.WriteLine("no contact: " + (a.GetComponent<Collider>() ? b : a).name + " has no collider");
                break;
            case "show": Show(); break;
            case "inspect":
                // The rest of the words are joined with single spaces, so names such as "Main
                // Camera" can be given.
                GameObject inspected = Find(string.Join(" ", w.Skip(1)));
                if (inspected) Inspect(inspected);
                break;
            case "prefs": foreach (var pref in PlayerPrefs.All) output.WriteLine(pref.Key + " = " + Text(pref.Value)); break;
            default: output.WriteLine("unknown command: " + w[0]); break;
        }
        return 0;
    }

    void Run(int frames)
    {
        // Flush runs after every frame, so reports print in frame order and a quit ends the run
        // early.
        for (int i = 0; i < frames && !quit; i++)
        {
            Engine.Frame();
            Flush();
        }
        // Touches, keys, axes and the click last for every frame of the run and are cleared
        // afterwards, so the next command starts with no input.
        Input.Lift();
    }

    void Flush()
    {
        for (; printed < Engine.Reports.Count; printed++)
        {
            output.WriteLine(Engine.Reports[printed]);
            // The |= keeps quit set once any report has asked for it.
            quit |= Engine.Reports[printed] == "quit";
        }
    }

    // What the last frame's GUI drew (from the top left), the enabled GUI elements (from the bottom
    // left), then what the scripts set that no GUI draws.
    void Show()
    {
        foreach (GUI.Drawn drawn in Engine.Drawn) output.WriteLine(drawn);
        foreach (GameObject go in Engine.Objects)
            foreach (GUIElement e in go.GetComponents().OfType<GUIElement>().Where(e => e.enabled))
                output.WriteLine((e is GUIText ? "guitext " : "guitexture ") + go.name + " " + e.GetScreenRect() + Describe(e));
        MediaPlayerTrack track = MediaPlayerBinding.mediaPlayerGetCurrentTrack();
        output.WriteLine("orientation " + Screen.orientation + ", skybox " + Text(RenderSettings.skybox) + ", sound " + (AudioListener.pause ? "paused" : "on")
            + ", music " + (MediaPlayerBinding.mediaPlayerIsPlaying() ? "playing" : "not playing") + (track == null ? ", no track" : " \"" + track.title + "\""));
    }

    void Inspect(GameObject go)
    {
        output.WriteLine(go.name + " position " + go.transform.position + " rotation " + go.transform.eulerAngles);
        // The first component is left out, since the line above already gives its position and
        // rotation.
        foreach (Component c in go.GetComponents().Skip(1))
        {
            // Only Behaviours show enabled or disabled here. Describe adds the Renderer's state
            // itself.
            string state = c is Behaviour ? (((Behaviour)c).enabled ? " enabled" : " disabled") : "";
            output.WriteLine("  " + c.GetType().Name + state + Describe(c));
        }
    }

    static string Describe(Component c)
    {
        switch (c)
        {
            case Renderer r: return (r.enabled ? " enabled" : " disabled") + ", textures " + string.Join(", ", r.materials.Select(m => Text(m.mainTexture)));
            case Light l: return ", intensity " + Text(l.intensity);
            case AudioSource a: return ", volume " + Text(a.volume);
            case Camera camera: return ", rect " + camera.rect;
            case GUIText t: return " \"" + t.text + "\"";
            // Alpha is printed only when it is below 1.
            case GUITexture t: return " " + Text(t.texture) + (t.color.a < 1 ? " alpha " + Text(t.color.a) : "");
            default: return "";
        }
    }

    static string Text(object value)
    {
        // The cast goes through UnityEngine.Object's bool conversion, so a null object prints
        // "none" and any other prints its name.
        if (value == null || value is UnityEngine.Object) return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "none";
        // Floats keep up to three decimals with a dot: 1/3 gives "0.333" and 2 gives "2".
        return value is float ? ((float)value).ToString("0.###", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        // On a miss this prints a message and returns null. Every caller checks the result before
        // using it.
        if (!go) output.WriteLine("no object " + name);
        return go;
    }

    /// <summary>
    /// With the invariant culture, "0.5" reads the same everywhere, while "0,5" throws
    /// FormatException.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
    /// <summary>
    /// Names are matched ignoring case, so "landscapeleft" works. Enum.Parse also accepts numbers.
    /// </summary>
    static T Named<T>(string name) where T : struct { return (T)Enum.Parse(typeof(T), name, true); }
}
