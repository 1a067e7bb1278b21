// The start: does the host's part that Unity would do. It registers a builder for each scene,
// runs frames of 1/60 s and reads the player's commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Read once by the Player constructor. A null ScoresUrl makes the player start its own
/// ScoresServer. A Seed, when given, seeds UnityEngine.Random before any scene is built.
/// </summary>
public sealed class PlayerOptions
{
    public string Scene = "Logo";
    public string ScoresUrl;
    public string PrefsPath = "game-prefs.json";
    public int? Seed;
}

public sealed partial class Player : IDisposable
{
    /// <summary>
    /// Printed once by Program at start, and returned by Run for any unknown first word.
    /// </summary>
    public const string Help = "commands: click NAME, hold NAME, move X Y, release, back, tilt X Y, type NAME TEXT, slide NAME VALUE, wait SECONDS, show";

    /// <summary>
    /// Non-null only when no ScoresUrl was given; Dispose releases it.
    /// </summary>
    readonly ScoresServer scoresServer;
    /// <summary>
    /// Either the given URL or the URL of the server started here; Managers copies it into every
    /// scene's ManagerServer.
    /// </summary>
    readonly string scoresUrl;
    /// <summary>
    /// World position of the pointer. Press turns it into a screen point through Camera.main each
    /// time it is sent, so a moved camera changes where the same position lands.
    /// </summary>
    Vector3 pointer;
    /// <summary>
    /// Held state last sent by Press. "move" sends it again, so after "hold" a move drags, and
    /// otherwise it only moves the pointer.
    /// </summary>
    bool pointerHeld;

    /// <summary>
    /// Sets the prefs file before Engine.Reset, seeding and scene registration, so any script in
    /// the first scene works with the chosen file and seed.
    /// </summary>
    public Player(PlayerOptions options)
    {
        PlayerPrefs.Path = options.PrefsPath;
        Engine.Reset();
        if (options.Seed.HasValue) UnityEngine.Random.InitState(options.Seed.Value);
        if (options.ScoresUrl == null) scoresServer = new ScoresServer();
        // With a given URL, scoresServer stays null and its Url is never read.
        scoresUrl = options.ScoresUrl ?? scoresServer.Url;
        RegisterScenes();
        // Another first scene is reached through the Test scene, as ConfigTest does in the editor.
        testSceneToGo = options.Scene;
        // Any first scene other than Logo loads Test, which ConfigTest then forwards to
        // testSceneToGo.
        Engine.LoadScene(options.Scene == "Logo" ? "Logo" : "Test");
        // Runs one frame before the first command, so the loaded scene's scripts have started by
        // the time Run is called.
        Engine.Step();
    }

    /// <summary>The stand-in scores server this player started, or null with a given URL.</summary>
    public ScoresServer Scores => scoresServer;

    /// <summary>
    /// Program stops reading commands once this turns true.
    /// </summary>
    public bool Quit => Engine.QuitRequested;

    /// <summary>
    /// Does nothing when a URL was given, since no server was started.
    /// </summary>
    public void Dispose() => scoresServer?.Dispose();

    /// <summary>
    /// Steps up to count frames, stopping early once a quit is requested. A count of zero or less
    /// steps no frames.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Step();
    }

    /// <summary>Runs one command and gives what it prints.</summary>
    public string Run(string command)
    {
        // At most three parts, so a typed text keeps its spaces: "type Name Ann Lee" gives "type",
        // "Name", "Ann Lee".
        string[] words = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return string.Empty;
        // Remembers how many errors were logged before this command, so only the errors it raised
        // are reported at the end.
        int errors = Engine.Errors.Count;
        string output = string.Empty;
        switch (words[0])
        {
            // Press, two held frames, release and two more frames, so the down and release of the
            // press each get frames of their own.
            case "click":
                // A held pointer is let go where it is first.
                if (pointerHeld) { Press(false); Frames(1); }
                if (!PointAt(words, out output)) break;
                // If PointAt fails, nothing is pressed and its message is the output.
                Press(true); Frames(2); Press(false); Frames(2);
                break;
            case "hold":
                if (!PointAt(words, out output)) break;
                Press(true); Frames(1);
                break;
            case "move":
                // Reads x and y as world units, with z fixed at 0.
                pointer = new Vector3(Number(words[1]), Number(words[2]), 0);
                Press(pointerHeld); Frames(1);
                break;
            case "release":
                Press(false); Frames(1);
                break;
            // Escape is down for one frame and up for the next, so a script sees exactly one
            // press.
            case "back":
                Engine.SetKey(KeyCode.Escape, true); Frames(1);
                Engine.SetKey(KeyCode.Escape, false); Frames(1);
                break;
            case "tilt":
                // The acceleration stays set after this command until another tilt changes it.
                Engine.SetAcceleration(new Vector3(Number(words[1]), Number(words[2]), 0)); Frames(1);
                break;
            case "type":
                if (Find(words[1]) is GameObject input && input.GetComponent<tk2dUITextInput>() is tk2dUITextInput text)
                { text.Text = words.Length > 2 ? words[2] : string.Empty; Frames(1); }
                else output = "no text input " + words[1];
                break;
            case "slide":
                if (Find(words[1]) is GameObject bar && bar.GetComponent<tk2dUIScrollbar>() is tk2dUIScrollbar scrollbar)
                { scrollbar.Value = Number(words[2]); Frames(1); }
                else output = "no slider " + words[1];
                break;
            case "wait":
                // Seconds times 60, rounded: 0.5 gives 30 frames, 0.01 gives 1 (0.6 rounds up),
                // 0.005 gives 0.
                Frames((int)Math.Round(Number(words[1]) * 60));
                break;
            case "show":
                output = Show();
                break;
            default:
                output = Help;
                break;
        }
        // Each error appears on its own line as "error: message", after any normal output.
        foreach (Exception e in Engine.Errors.Skip(errors)) output += (output.Length > 0 ? "\n" : "") + "error: " + e.Message;
        return output;
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same in every locale. Text that is not a number
    /// throws.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    void Press(bool held)
    {
        pointerHeld = held;
        // Each call sends both position and state, so the engine always gets them together.
        Engine.SetPointer(Camera.main.WorldToScreenPoint(pointer), held);
    }

    /// <summary>
    /// On success, moves the pointer to the target's world position. On a missing name or object,
    /// it leaves the pointer where it was and returns the message.
    /// </summary>
    bool PointAt(string[] words, out string output)
    {
        output = string.Empty;
        GameObject target = words.Length > 1 ? Find(words[1]) : null;
        if (target == null) { output = "no active object " + (words.Length > 1 ? words[1] : string.Empty); return false; }
        pointer = target.transform.position;
        return true;
    }

    /// <summary>
    /// Drops the seven-character "(Clone)" suffix that copied objects carry, so "Ok(Clone)" matches
    /// "Ok".
    /// </summary>
    static string Plain(string name) => name.EndsWith("(Clone)") ? name.Substring(0, name.Length - 7) : name;

    /// <summary>The active object of that name nearest the camera; the newest on a tie.</summary>
    public static GameObject Find(string name) =>
        Engine.Objects.Where(g => Plain(g.name) == name).OrderBy(g => g.transform.position.z).FirstOrDefault();

    /// <summary>
    /// An object counts as a button if it has any one of these four components.
    /// </summary>
    static bool IsButton(GameObject g) =>
        g.GetComponent<tk2dUIItem>() != null || g.GetComponent<PopupMessageButton>() != null || g.GetComponent<ButtonLevel>() != null || g.GetComponent<SliderGeneric>() != null;

    /// <summary>The scene, the screen, the music, and every active text, button, text input and slider by name.</summary>
    public static string Show()
    {
        var sb = new StringBuilder();
        sb.Append("scene ").Append(Engine.SceneName).Append('\n');
        // Screen and music lines appear only while their managers exist.
        if (ManagerScreen.Instance != null) sb.Append("screen ").Append(ManagerScreen.Instance.actualScreen).Append('\n');
        if (ManagerAudio.Instance != null)
        {
            AudioSource music = ManagerAudio.Instance.audioMusic;
            sb.Append("music ").Append(music.clip == null ? "none" : music.clip.name)
              .Append(music.isPlaying ? " playing" : " stopped").Append(music.mute ? " muted" : string.Empty)
              .Append(" volume ").Append(music.volume.ToString("0.00", CultureInfo.InvariantCulture)).Append('\n');
        }
        foreach (GameObject g in Engine.Objects)
        {
            tk2dTextMesh text = g.GetComponent<tk2dTextMesh>();
            // Skips texts with zero x scale, which are hidden texts such as NEW RECORD before
            // their tween grows them. Also skips empty texts and Label captions, whose buttons are
            // already listed by name.
            if (text != null && text.scale.x > 0 && text.text.Length > 0 && g.name != "Label")
                sb.Append("text ").Append(Plain(g.name)).Append(": ").Append(text.text.Replace("\n", " / ")).Append('\n');
            if (IsButton(g)) sb.Append("button ").Append(Plain(g.name)).Append('\n');
            if (g.GetComponent<tk2dUITextInput>() is tk2dUITextInput input) sb.Append("input ").Append(Plain(g.name)).Append(": ").Append(input.Text).Append('\n');
            if (g.GetComponent<tk2dUIScrollbar>() is tk2dUIScrollbar bar)
                sb.Append("slider ").Append(Plain(g.name)).Append(' ').Append(bar.Value.ToString("0.00", CultureInfo.InvariantCulture)).Append('\n');
        }
        // Drops only the trailing newline, so the output has no empty last line.
        return sb.ToString().TrimEnd('\n');
    }
}
