// The start: registers the scene loader, loads Homepage, then runs the commands read from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Start runs once, then one command per input line; Engine.quit is tested before each read, so
    /// no further line is consumed once a command has set it.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>
    /// Scenes.Build is handed to Engine as the loader before the first LoadScene, and it is what
    /// creates each scene's objects and fills the button table.
    /// </summary>
    public static void Start()
    {
        Engine.loader = Scenes.Build;
        SceneManager.LoadScene("Homepage");
        Engine.Frame();
        Engine.Frame();
    }

    public static void Command(string line)
    {
        // Only the first space splits, so the argument keeps any later spaces: "click Buy" gives
        // command "click" and argument "Buy", "show" gives argument "", and a blank line gives
        // command "", which does nothing.
        var words = line.Trim().Split(' ', 2);
        var arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                Click(arg);
                break;
            case "key":
                // Holds the key for one frame, then releases it; the release runs only when Key
                // parsed the name, so an unknown key prints once and does nothing else.
                if (Key(arg, Engine.Hold)) { Engine.Frame(); Engine.Release(Enum.Parse<KeyCode>(arg)); }
                break;
            case "down":
                Key(arg, Engine.Hold);
                break;
            case "up":
                Key(arg, Engine.Release);
                break;
            case "wait":
                // An argument that does not parse as a number reports the whole line as an unknown
                // command.
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) goto default;
                // Each frame counts as 0.02 seconds, so "wait 1.5" runs 75 frames and "wait 0.01"
                // rounds to 0 or 1; the loop stops early if a frame sets Engine.quit.
                for (int i = 0; i < Mathf.RoundToInt(seconds / 0.02f) && !Engine.quit; i++) Engine.Frame();
                break;
            case "show":
                Show();
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// Enum.TryParse without ignoreCase is case-sensitive, so "UpArrow" works and "uparrow" is
    /// reported as unknown; the result tells "key" whether to release.
    /// </summary>
    static bool Key(string name, Action<KeyCode> action)
    {
        if (!Enum.TryParse<KeyCode>(name, out var key))
        {
            Console.WriteLine("unknown key: " + name);
            return false;
        }
        action(key);
        return true;
    }

    // Calls what the button is wired to: BtnClick with the button's object, or the named method.
    static void Click(string name)
    {
        // Takes the first registered button with this name that still exists and is Visible, so a
        // same-named button on a hidden panel is skipped.
        var button = Scenes.buttons.Keys.FirstOrDefault(b => b && b.name == name && Visible(b));
        if (button == null)
        {
            Console.WriteLine("no button " + name + " in " + Engine.scene);
            return;
        }
        // A disabled button is ignored without running a frame.
        if (!button.GetComponent<UIButton>().isEnabled) return;
        var (target, method) = Scenes.buttons[button];
        // Type.GetMethod(string) finds only public methods, looked up on the target's runtime
        // type.
        var info = target.GetType().GetMethod(method);
        // The button's GameObject is passed only when the method declares a parameter, which is
        // how the BtnClick handlers can tell which button was pressed.
        info.Invoke(target, info.GetParameters().Length == 0 ? null : new object[] { button });
        // One frame runs after the call, so a following "show" reflects its effects.
        Engine.Frame();
    }

    // Shown: active, enabled, not scaled to zero, and a tweened widget only once its tween has started.
    static bool Visible(GameObject go)
    {
        // Walks from the object up to the root: a zero x scale or a tween that has not started on
        // any ancestor hides the object and everything under it.
        for (var t = go.transform; t != null; t = t.parent)
            if (t.localScale.x == 0 || t.GetComponent<UITweener>() is UITweener tween && tween.tweenFactor == 0) return false;
        // The object must also be active in the hierarchy, and a sprite on it must be enabled;
        // objects without a sprite pass that test.
        return go.activeInHierarchy && (go.GetComponent<UISprite>() is not UISprite sprite || sprite.enabled);
    }

    static void Show()
    {
        Console.WriteLine("scene " + Engine.scene);
        foreach (var go in Engine.objects.Where(Visible).ToList())
        {
            if (go.GetComponent<UILabel>() is UILabel label) Console.WriteLine("  " + go.name + ": " + label.text);
            // The fill amount is printed only when it is below 1, for example "Tachometer:
            // tachometer 0.45".
            if (go.GetComponent<UISprite>() is UISprite sprite) Console.WriteLine("  " + go.name + ": " + sprite.spriteName + (sprite.fillAmount < 1 ? " " + sprite.fillAmount.ToString("0.00") : ""));
            if (go.GetComponent<UIProgressBar>() is UIProgressBar bar) Console.WriteLine("  " + go.name + ": " + bar.value.ToString("0.00"));
            if (go.GetComponent<UIButton>() is UIButton button) Console.WriteLine("  [" + go.name + "]" + (button.isEnabled ? "" : " disabled") + (button.normalSprite != null ? " " + button.normalSprite : ""));
        }
        // Sounds are listed from every active object, not only visible ones.
        foreach (var audio in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<AudioSource>()).Where(a => a && a.isPlaying))
            Console.WriteLine("  playing " + audio.gameObject.name + (audio.clip ? " " + audio.clip.name : ""));
        // x comes from the moto's transform, but z and speed come from MotoControl's statics.
        if (GameObject.FindGameObjectWithTag("Player") is GameObject moto)
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  moto x {0:0.00} z {1:0.0} speed {2:0.0}", moto.transform.position.x, MotoControl.currentPosition, MotoControl.currentSpeed));
        // Only cars with isEnable set are listed, so parked cars are left out.
        foreach (var car in GameObject.FindGameObjectsWithTag("ObstacleCar").Where(c => c.GetComponent<ObstacleCarAI>().isEnable))
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  car {0} lane {1} z {2:0.0}", car.name, car.GetComponent<ObstacleCarAI>().roadway, car.transform.position.z));
        // Lists the z of each active road segment, one decimal each.
        var road = Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<RoadMove>()).Select(o => o.transform.position.z.ToString("0.0", CultureInfo.InvariantCulture));
        if (road.Any()) Console.WriteLine("  road " + string.Join(" ", road));
    }
}
