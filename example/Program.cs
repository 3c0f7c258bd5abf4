// The start program: loads the bank counter scene and plays it from the player's actions, read one
// a line from standard input, running one frame of 1/50 s of game time after each.
// Usage: LEVEL [SEED] [machines | ChequeScanner BillScanner CashCountingMachine]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game from text: each line from Main's loop goes through Do, which finds objects by
/// the names Name prints and then runs one Engine frame. Engine and script errors are caught and
/// printed, and play goes on.
/// </summary>
public class Program
{
    /// <summary>
    /// One frame's game time in seconds. wait turns seconds into frames with it, so "wait 1" gives
    /// 50 frames and "wait 0.5" gives 25.
    /// </summary>
    public const float FrameTime = 0.02f;
    /// <summary>
    /// Every message goes here: look lines, refusals and errors. Main passes standard output.
    /// </summary>
    readonly TextWriter output;

    public Program(TextWriter output) { this.output = output; }

    public static int Main(string[] args)
    {
        // Level 1 is kept when there are no arguments; otherwise TryParse overwrites it. The test
        // on the next lines accepts 1 up to one less than timeArray's length, which is 18 with its
        // 19 entries, and a bad value exits with code 2.
        int level = 1;
        // timeArray holds a patience for each of the game's levels, 1 to 18.
        if (args.Length > 0 && (!int.TryParse(args[0], out level) || level < 1 || level >= GameManager.timeArray.Length))
        {
            Console.Error.WriteLine("usage: LEVEL(1-18) [SEED] [machines | ChequeScanner BillScanner CashCountingMachine]");
            return 2;
        }
        int seed = 0;
        // A second argument that does not parse leaves the game unseeded rather than refusing to
        // start.
        bool seeded = args.Length > 1 && int.TryParse(args[1], out seed);
        // The whole args array, level and seed included, goes to Start as machine words. Load only
        // tests which machine names it contains, so the numbers do no harm.
        Program game = Start(level, seeded ? seed : (int?)null, args, Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null) game.Do(line);
        return 0;
    }

    /// <summary>Sets the level as the level menu would, loads the scene with the machines that the
    /// words name (all three for "machines") and runs its first frame.</summary>
    public static Program Start(int level, int? seed, string[] words, TextWriter output)
    {
        // GameManager.Awake reads levelNo when the scene wakes, so it must be set before
        // Scene.Load.
        GameManager.levelNo = level;
        // With a seed, the Random draws in GameManager.Awake (customers, tasks and breakdowns)
        // repeat for the same seed.
        if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
        // "machines" anywhere among the words stands for all three; otherwise the words themselves
        // are the list.
        Scene.Load(words.Contains("machines") ? Scene.Machines : words);
        var game = new Program(output);
        // One frame runs before any action is read.
        game.Frame();
        return game;
    }

    void Frame()
    {
        // Catching here keeps one failing script from ending the session.
        try { Engine.Frame(FrameTime); }
        catch (Exception e) { output.WriteLine("error: " + e.Message); }
    }

    /// <summary>Carries out one action line, then runs a frame.</summary>
    public void Do(string line)
    {
        // At most two parts, the verb and the rest, so type keeps the spaces inside its text.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        // A blank line is ignored and runs no frame.
        if (words.Length == 0) return;
        string rest = words.Length > 1 ? words[1] : "";
        string[] names = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            // The when guards send a verb with the wrong number of words to default; for example,
            // "click a b" prints can't read.
            case "drag" when names.Length == 2:
                // If Get prints unknown name for either object, nothing is dragged, but the frame
                // after the switch still runs.
                if (Get(names[0]) is GameObject item && Get(names[1]) is GameObject target) Drag(item, target);
                break;
            case "click" when names.Length == 1:
                if (Get(names[0]) is GameObject button) Click(button);
                break;
            case "type" when rest.Length > 0:
                Type(rest);
                break;
            // Invariant culture makes "." the decimal point in every locale. Negative or
            // unreadable seconds fall to default. "wait 1" runs 50 frames here plus the one after
            // the switch, 51 in all.
            case "wait" when float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0:
                for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
                break;
            case "look" when names.Length <= 1:
                if (names.Length == 0)
                {
                    // Only shown objects with Text or Button are listed, from a snapshot taken
                    // with ToList.
                    foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy && (o.GetComponent<Text>() != null || o.GetComponent<Button>() != null)).ToList())
                        output.WriteLine(Describe(o));
                }
                else if (Get(names[0]) is GameObject o) output.WriteLine(Describe(o));
                break;
            // An unreadable line returns early, so game time does not move.
            default:
                output.WriteLine("can't read: " + line);
                return;
        }
        // Every accepted verb costs one frame, even when its action was refused.
        Frame();
    }

    /// <summary>The object that an action names: by the name that look prints.</summary>
    GameObject Get(string name)
    {
        // Name adds parent paths only for repeated names, so a repeated object must be given by
        // its path, such as "cashPanel/date".
        GameObject found = Engine.Objects.FirstOrDefault(o => Name(o) == name);
        if (found == null) output.WriteLine("unknown name: " + name);
        return found;
    }

    /// <summary>The object's scene name, or its path from a parent where the name repeats.</summary>
    public static string Name(GameObject o)
    {
        Transform parent = o.transform.parent;
        // The recursion adds only as many parents as are needed. "date" exists under several
        // panels, so it becomes "cashPanel/date"; cashPanel itself is unique, so the path stops
        // there. Root objects always keep their bare name.
        return parent == null || Engine.Objects.Count(x => x.name == o.name) == 1 ? o.name : Name(parent.gameObject) + "/" + o.name;
    }

    /// <summary>
    /// An active object with no Image counts as grabbable. A disabled Image makes an object
    /// ungrabbable even while it is shown.
    /// </summary>
    static bool Grabbable(GameObject o) => o.activeInHierarchy && (o.GetComponent<Image>()?.enabled ?? true);

    void Drag(GameObject item, GameObject target)
    {
        if (!Grabbable(item))
        {
            output.WriteLine(Name(item) + " can't be grabbed");
            return;
        }
        // Drag acts like the mouse: begin on the item, move the pointer to the target's position,
        // drag, and run a frame with the item over the target before EndDrag.
        var drag = UnityEngine.Object.FindObjectOfType<ItemsDrag>();
        var rect = (RectTransform)item.transform;
        drag.BeginDrag(rect);
        Input.mousePosition = target.transform.position;
        drag.Drag(rect);
        Frame();
        drag.EndDrag(rect);
    }

    /// <summary>
    /// Returns whether the click reached the button; Type runs a frame only after a key that was
    /// clicked.
    /// </summary>
    bool Click(GameObject o)
    {
        Button button = o.GetComponent<Button>();
        // Refuses a button that is hidden, has a disabled Image, is disabled or is not
        // interactable.
        if (button == null || !Grabbable(o) || !button.enabled || !button.interactable)
        {
            output.WriteLine(Name(o) + (button == null ? " is not a button" : " can't be clicked"));
            return false;
        }
        // Listeners made in Scene reach scripts through reflection, which wraps their exceptions.
        // InnerException gives the script's own message.
        try { button.onClick.Invoke(); }
        catch (Exception e) { output.WriteLine("error: " + (e.InnerException ?? e).Message); }
        return true;
    }

    void Type(string text)
    {
        // The first shown panel among those Load registered; its keys are searched for each
        // character.
        GameObject panel = Scene.TypingPanels.Keys.FirstOrDefault(p => p.activeInHierarchy);
        if (panel == null)
        {
            output.WriteLine("no typing panel is shown");
            return;
        }
        foreach (char c in text)
        {
            // A space is the "space" key; every other character must match a key's one-character
            // name. A character with no key, such as "-", gets "no key".
            string key = c == ' ' ? "space" : c.ToString();
            GameObject button = panel.transform.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).FirstOrDefault(g => g.name == key);
            // A missing key is reported and skipped, and typing goes on. Each clicked key costs a
            // frame, so "type ab" runs three frames counting the one in Do.
            if (button == null) output.WriteLine("no key " + c);
            else if (Click(button)) Frame();
        }
    }

    /// <summary>One line of the object's state: shown or hidden, text, sprite, fill, collider,
    /// button and last animator trigger.</summary>
    public static string Describe(GameObject o)
    {
        // Parts always start with the name and shown or hidden; the rest appear only when the
        // component exists.
        var parts = new List<string> { Name(o) + ":", o.activeInHierarchy ? "shown" : "hidden" };
        if (o.GetComponent<Text>() is Text text) parts.Add("text \"" + text.text + "\"");
        if (o.GetComponent<Image>() is Image image)
        {
            if (!image.enabled) parts.Add("image off");
            if (image.sprite != null) parts.Add("sprite " + image.sprite.name);
            // fill is printed only below 1, with at most two decimals: 0.5 gives "fill 0.5" and
            // 0.333 gives "fill 0.33".
            if (image.fillAmount < 1) parts.Add("fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
        }
        // localPosition is printed as the engine formats a Vector3.
        if (o.GetComponent<BoxCollider2D>() is BoxCollider2D box) parts.Add("collider " + (box.enabled ? "on" : "off") + " at " + o.transform.localPosition);
        if (o.GetComponent<Button>() is Button button) parts.Add("button " + (button.enabled ? "enabled" : "disabled") + (button.interactable ? "" : " not interactable"));
        // A null lastTrigger fails the pattern and adds nothing.
        if (o.GetComponent<Animator>()?.lastTrigger is string trigger) parts.Add("trigger " + trigger);
        return string.Join(" ", parts);
    }
}
