// The host's part of the game: it registers the two scenes, loads the menu and plays commands,
// one a line, as a player's clicks, keys and driving would.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Commands act on the objects in PlayerLoop.Objects. Click, enter and exit each play one frame
/// after acting, while drive plays none, so the scripts see its speed only in the frames that a
/// later wait or click plays.
/// </summary>
public static class Host
{
    // A wheel's radius in metres, which turns the car's speed into the wheels' rpm.
    const float WheelRadius = 0.35f;

    public static void Main()
    {
        Start();
        string line;
        // Start runs first, so the menu has been registered, asked for and played for two frames
        // before the first command is read; the loop ends when ReadLine gives null at the end of
        // input.
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        SceneManager.Register("MainMenu", Scenes.MainMenu);
        SceneManager.Register("GamePlay", Scenes.GamePlay);
        SceneManager.LoadSceneAsync("MainMenu");
        PlayerLoop.Frame();
        PlayerLoop.Frame();
    }

    public static void Run(string line)
    {
        // The split gives at most two parts: the command word, and everything after the first
        // space. So "click Level2Video" gives the argument "Level2Video", "prefs" gives a null
        // argument, and an empty line gives the command "", which does nothing.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : null;
        switch (words[0])
        {
            case "click": Click(argument); break;
            case "key": Key(argument); break;
            case "enter": Enter(argument); break;
            case "exit": Exit(argument); break;
            case "drive":
            case "wait":
                // The invariant culture makes "2.5" read as two and a half on any machine; text
                // that isn't a number prints a message and runs neither command.
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float number)) Console.WriteLine("not a number: " + line);
                else if (words[0] == "drive") Drive(number);
                else Wait(number);
                break;
            case "show": Show(argument); break;
            case "prefs": Prefs(); break;
            case "": break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    public static GameObject Find(string name)
    {
        // With duplicate names the first object in PlayerLoop.Objects wins; when none matches,
        // this prints a message and returns null, which each caller checks.
        var found = PlayerLoop.Objects.FirstOrDefault(o => o.name == name);
        if (found == null) Console.WriteLine("no object named " + name);
        return found;
    }

    // A click goes through only to an active, interactable button whose image is shown.
    public static void Click(string name)
    {
        var target = Find(name);
        if (target == null) return;
        var button = target.GetComponent<Button>();
        var image = target.GetComponent<Image>();
        // A button without an Image counts as shown; a refused click still plays its frame below.
        if (target.activeInHierarchy && button != null && button.interactable && (image == null || image.enabled))
        {
            button.onClick();
        }
        else
        {
            Console.WriteLine(name + " can't be clicked");
        }
        PlayerLoop.Frame();
    }

    public static void Key(string name)
    {
        // Enum.TryParse is case-sensitive here, and it also accepts a number such as "5" as a
        // KeyCode value.
        if (Enum.TryParse(name, out KeyCode key))
        {
            PlayerLoop.Press(key);
        }
        else
        {
            Console.WriteLine("no key named " + name);
        }
    }

    public static void Enter(string name) => Trigger(name, PlayerLoop.Enter);

    public static void Exit(string name) => Trigger(name, PlayerLoop.Exit);

    // The player's car: the object tagged Player.
    static GameObject Car()
    {
        var car = PlayerLoop.Objects.FirstOrDefault(o => o.tag == "Player");
        if (car == null) Console.WriteLine("no car in this scene");
        return car;
    }

    static void Trigger(string name, Action<GameObject, Collider> send)
    {
        var car = Car();
        // Find runs only when a car exists, so a missing car prints one message, not two.
        var trigger = car == null ? null : Find(name);
        if (trigger != null)
        {
            send(trigger, car.GetComponent<Collider>());
            PlayerLoop.Frame();
        }
    }

    // Speed is in km/h, as the car controller keeps it.
    public static void Drive(float speed)
    {
        var car = Car();
        if (car == null) return;
        car.GetComponent<RCC_CarControllerV3>().speed = speed;
        // This sets every WheelCollider in PlayerLoop.Objects, not only the car's. For example, 36
        // km/h is 10 m/s; over a circumference of 2π·0.35 ≈ 2.199 m that is 4.55 turns a second,
        // or about 273 rpm.
        foreach (var wheel in PlayerLoop.Objects.Select(o => o.GetComponent<WheelCollider>()).Where(w => w != null))
        {
            wheel.rpm = speed / 3.6f / (2 * MathF.PI * WheelRadius) * 60;
        }
    }

    public static void Wait(float seconds)
    {
        // The wait is rounded to whole frames, with half-way cases going to the even count, so 2.5
        // frame lengths gives 2; zero or negative seconds play no frames.
        for (int i = 0; i < Math.Round(seconds / PlayerLoop.FrameLength); i++)
        {
            PlayerLoop.Frame();
        }
    }

    public static void Show(string name = null)
    {
        // No name lists every root; a name lists only that object, and a missing one is dropped by
        // the filter below after Find's message.
        var roots = name == null ? PlayerLoop.Objects.Where(o => o.transform.parent == null).ToArray() : new[] { Find(name) };
        foreach (var root in roots.Where(o => o != null))
        {
            Print(root, "");
        }
    }

    static void Print(GameObject o, string indent)
    {
        // An inactive object is left out, together with everything under it.
        if (!o.activeInHierarchy) return;
        string line = indent + o.name;
        var text = o.GetComponent<Text>();
        if (text != null) line += " \"" + text.text + "\"";
        // GetComponent gives null for a missing part; only a part that is present and disabled is
        // reported, as in " [Image off]".
        foreach (Behaviour part in new Behaviour[] { o.GetComponent<MeshRenderer>(), o.GetComponent<Collider>(), o.GetComponent<Image>(), o.GetComponent<Animator>() })
        {
            if (part != null && !part.enabled) line += " [" + part.GetType().Name + " off]";
        }
        // A missing component gives null, which isn't false, so only a flag that is actually off
        // is reported.
        if (o.GetComponent<ParticleSystem>()?.enableEmission == false) line += " [emission off]";
        if (o.GetComponent<Button>()?.interactable == false) line += " [not interactable]";
        var zero = new Vector3();
        // A position or angle of exactly zero is left out; the struct's default Equals compares x,
        // y and z.
        if (!o.transform.position.Equals(zero)) line += " at " + o.transform.position;
        if (!o.transform.eulerAngles.Equals(zero)) line += " turned " + o.transform.eulerAngles;
        Console.WriteLine(line);
        for (int i = 0; i < o.transform.childCount; i++)
        {
            Print(o.transform.GetChild(i).gameObject, indent + "  ");
        }
    }

    public static void Prefs()
    {
        foreach (var pref in PlayerPrefs.All)
        {
            Console.WriteLine(pref.Key + " = " + pref.Value);
        }
    }
}
