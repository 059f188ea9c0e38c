// Stand-in for the engine's player on the phone: runs the game's scenes at 30 frames a second of game
// time, takes typed commands one a line, and prints each screen. The tests drive it with the same lines.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds no state of its own: every command reaches the game through the static Engine, so two
/// Players would share one game.
/// </summary>
public class Player
{
    /// <summary>
    /// Engine.Reset must come first: it clears objects, input, GUI and coroutines left by an
    /// earlier Player and opens the prefs file. Only then is the start-up scene built and given one
    /// frame, so its scripts Start and draw the first screen.
    /// </summary>
    public Player(TextWriter output, string prefsFile)
    {
        Engine.Reset(Scenes.table, output, prefsFile);
        Engine.Load("startUpScene");
        Frames(1);
        Show();
    }

    public static void Main(string[] args)
    {
        // With no argument, prefs use PlayerPrefs.txt in the working directory.
        Player player = new Player(Console.Out, args.Length > 0 ? args[0] : "PlayerPrefs.txt");
        string line;
        // Stops at end of input or as soon as a command leaves the game quit; the loop body is
        // empty because Run does the work.
        while ((line = Console.ReadLine()) != null && player.Run(line))
        {
        }
    }

    // Runs one command; false once the game has quit.
    public bool Run(string line)
    {
        // Runs of spaces give no empty words, so a blank or all-space line runs no frame and
        // prints no screen.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        // A missing word (IndexOutOfRangeException) or a bad number (FormatException) prints the
        // usage line; any other exception from a command passes out of Run.
        try
        {
            Command(words);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Engine.Print("usage: click STYLE [N] | hold STYLE SECONDS | key NAME | axis NAME VALUE | wait SECONDS | enter A B | turn A DEGREES | roll A RPM SPEED | look | load SCENE");
        }
        // The screen is printed after every non-blank line, even after an error or usage message.
        Show();
        return !Engine.quit;
    }

    void Command(string[] words)
    {
        switch (words[0])
        {
            case "click":
            case "hold":
                // Matches Button and RepeatButton items of the last drawn frame by style name. For
                // click, an optional third word picks the Nth match: "click arrow 2" takes index
                // 1, while "click arrow 0" gives index -1, which ElementAtOrDefault answers with
                // null. For hold the third word is seconds, so the first match is taken.
                GUI.Item button = GUI.drawn.Where(i => i.kind.EndsWith("Button") && i.name == words[1])
                    .ElementAtOrDefault(words[0] == "click" && words.Length > 2 ? int.Parse(words[2]) - 1 : 0);
                if (button == null)
                {
                    Engine.Print("no button " + words[1] + " on the screen");
                    return;
                }
                // A hold lasts its seconds in frames, e.g. "hold gas 1.5" runs 45 frames; a held
                // press hits only RepeatButtons.
                bool held = words[0] == "hold";
                // The press lands on the centre of the button's rect.
                Engine.Press(button.rect, held);
                // A click's frame, then the frame that draws what it changed.
                Frames(held ? Seconds(words[2]) : 2);
                // Ends a held press after its frames; a click's press is already gone, since
                // Engine.Frame drops a non-held press at the end of its first frame.
                Engine.Release();
                break;
            case "key":
                if (!Enum.TryParse(words[1], out KeyCode key))
                {
                    Engine.Print("no key " + words[1]);
                    return;
                }
                // The key counts as down for this one frame only, because Engine.Frame clears
                // keysDown at its end.
                Engine.PressKey(key);
                Frames(1);
                break;
            case "axis":
                // Unlike a key, an axis keeps its value across frames until it is set again.
                Engine.SetAxis(words[1], Number(words[2]));
                Frames(1);
                break;
            case "wait":
                Frames(Seconds(words[1]));
                break;
            case "enter":
                GameObject a = Object(words[1]), b = Object(words[2]);
                // Object has already printed which name was not found.
                if (a == null || b == null)
                    return;
                if (a.collider == null || b.collider == null)
                {
                    Engine.Print("no collider on " + (a.collider == null ? a.name : b.name));
                    return;
                }
                // The first name decides the message: Touch checks only a's collider for
                // isTrigger. So "enter FinishLine playerCar1" sends OnTriggerEnter both ways,
                // while the reverse order sends OnCollisionEnter.
                Engine.Touch(a, b);
                Frames(1);
                break;
            case "turn":
                GameObject turned = Object(words[1]);
                if (turned == null)
                    return;
                // Sets yaw only; pitch and roll become 0, and transform.forward follows the new
                // yaw.
                turned.transform.eulerAngles = new Vector3(0, Number(words[2]), 0);
                Frames(1);
                break;
            case "roll":
                GameObject rolled = Object(words[1]);
                PlayerCar_Script car = rolled?.GetComponent("PlayerCar_Script") as PlayerCar_Script;
                if (car == null)
                {
                    Engine.Print("no car " + words[1]);
                    return;
                }
                // Example: "roll playerCar1 500 10" on a car with yaw 90 sets both front wheels to
                // 500 rpm and the velocity to (10, 0, 0), since forward is (sin 90°, 0, cos 90°).
                car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = Number(words[2]);
                car.rigidbody.velocity = rolled.transform.forward * Number(words[3]);
                Frames(1);
                break;
            case "look":
                // Lists active objects in creation order; inactive ones, such as the wheel
                // objects, are left out.
                foreach (GameObject o in Engine.Active())
                    Engine.Print(o.name + " at " + Format(o.transform.position) + " facing " + Format(o.transform.eulerAngles.y)
                        + (o.camera == null ? "" : o.camera.enabled ? " (camera on)" : " (camera off)") + Physics(o));
                break;
            case "load":
                // Scene names may hold a space, as in "gamePlayScene 1", so all the words after
                // "load" are joined back together.
                Application.LoadLevel(string.Join(" ", words.Skip(1)));
                Frames(1);
                break;
            default:
                Engine.Print("no command " + words[0]);
                break;
        }
    }

    // Runs the frames, then more while a scene has just loaded, so the new scene is drawn.
    static void Frames(int count)
    {
        // Stops early once the game quits.
        for (int i = 0; i < count && !Engine.quit; i++)
            Engine.Frame();
        // Each Frame clears loaded at its start and Load sets it at its end. This loop therefore
        // goes on only while each frame ends in a new load, for at most 10 extra frames; a single
        // load gives one extra frame.
        for (int i = 0; i < 10 && Engine.loaded && !Engine.quit; i++)
            Engine.Frame();
    }

    static void Show()
    {
        // Prints what the last frame drew rather than drawing afresh, so it must follow a frame.
        Engine.Print("[" + Engine.scene + "]");
        foreach (GUI.Item item in GUI.drawn)
            Engine.Print("  " + item);
    }

    // What a player car hands to physics: its gear, front wheels' torque and steering, and drag.
    static string Physics(GameObject o)
    {
        if (!(o.GetComponent("PlayerCar_Script") is PlayerCar_Script car))
            return "";
        WheelCollider left = car.FrontLeftWheel, right = car.FrontRightWheel;
        return " gear " + car.CurrentGear + " torque " + Format(left.motorTorque) + " " + Format(right.motorTorque)
            + " steer " + Format(left.steerAngle) + " " + Format(right.steerAngle) + " drag " + Format(car.rigidbody.drag);
    }

    static GameObject Object(string name)
    {
        // Find sees only active objects, so an inactive car or wheel answers "no object".
        GameObject o = GameObject.Find(name);
        if (o == null)
            Engine.Print("no object " + name);
        return o;
    }

    static float Number(string text)
    {
        // Invariant culture, so "1.5" parses the same whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static int Seconds(string text)
    {
        // Seconds to frames, rounded: 1.5 s gives 45 frames and 0.01 s gives 0. A negative time
        // gives a negative count, which Frames treats as none.
        return (int)Math.Round(Number(text) / Engine.frameStep);
    }

    static string Format(float value)
    {
        // At most two decimals, with trailing zeros dropped: 3 prints "3", 2.50 prints "2.5" and
        // 1.006 prints "1.01".
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }

    static string Format(Vector3 v)
    {
        return "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";
    }
}
