// The engine's part that Unity would play: starts the game in the main menu and turns each typed
// command into input, a frame or a look at the screen.
using System;
using System.Globalization;
using System.Linq;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns text commands into game input: Start loads the first scene, and each Command line sets
/// keys, steps frames, moves the mouse, prints the screen or calls a UI handler on a named object.
/// Handler calls go through Engine.Run, so an exception from game code is printed and the session
/// goes on.
/// </summary>
public static class Host
{
    /// <summary>
    /// Set by Application.quitting and cleared by Start; the read loop and the wait command both
    /// stop once it is true.
    /// </summary>
    public static bool quit;

    static Host() => Application.quitting += () => quit = true;

    public static void Start()
    {
        // Invariant culture makes float.Parse read "0.5" and makes the numbers that Look prints
        // use a dot, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        quit = false;
        // The first pair is scene 0 and loads at once; the names let SceneManager.LoadScene find a
        // scene by name.
        Engine.Start(("MainMenu", Scenes.BuildMainMenu), ("Level", Scenes.BuildLevel));
        // One frame runs the scripts' Start before the first command arrives.
        Engine.Frame();
    }

    public static void Command(string line)
    {
        // At most three parts, so the value keeps its spaces: "type PhoneField 555 123" gives the
        // value "555 123".
        var words = line.Trim().Split(' ', 3);
        string verb = words[0], name = words.ElementAtOrDefault(1), value = words.ElementAtOrDefault(2);
        if (verb == "" || verb.StartsWith("#")) return;
        if (verb is "hold" or "release" or "press")
        {
            // The name must match a KeyCode member exactly, as in "press Space".
            if (!Enum.TryParse(name, out KeyCode key)) { Console.WriteLine("No key " + name); return; }
            Input.SetKey(key, verb != "release");
            // hold and release change the key and leave the frames to later commands.
            if (verb != "press") return;
            // press holds the key for one frame and lets it go on the next, two frames in all.
            Engine.Frame();
            Input.SetKey(key, false);
            Engine.Frame();
        }
        else if (verb == "wait")
            for (int i = (int)Math.Round(float.Parse(name) * 50); i > 0 && !quit; i--) Engine.Frame();
        else if (verb == "mouse")
            Input.mousePosition = new Vector3(float.Parse(name), float.Parse(value));
        else if (verb == "look")
            Look();
        else if (verb is "hover" or "leave" or "click" or "choose" or "slide" or "type")
        {
            var target = GameObject.Find(name);
            if (target == null) Console.WriteLine("No " + name + " on the screen");
            else Engine.Run(() => Use(target, verb, value));
        }
        else Console.WriteLine("Unknown command: " + line);
    }

    /// <summary>
    /// Calls, for each verb, the handlers that the event system would call, on whichever components
    /// the target has. hover and leave do nothing without a handler, while slide and type throw on
    /// a missing component, and Engine.Run prints the exception.
    /// </summary>
    static void Use(GameObject target, string verb, string value)
    {
        if (verb == "hover") target.GetComponent<IPointerEnterHandler>()?.OnPointerEnter(new PointerEventData());
        if (verb == "leave") target.GetComponent<IPointerExitHandler>()?.OnPointerExit(new PointerEventData());
        if (verb == "click")
        {
            // The click also makes the target the event system's selection, as a real click does.
            UnityEngine.Object.FindObjectOfType<EventSystem>()?.SetSelectedGameObject(target);
            if (target.GetComponent<Button>() is Button b && b.interactable) b.onClick.Invoke();
            if (target.GetComponent<Toggle>() is Toggle t) t.isOn = !t.isOn;
        }
        // choose takes the option index, as in "choose Resolution 2"; both kinds of dropdown are
        // tried.
        if (verb == "choose" && target.GetComponent<Dropdown>() is Dropdown d) d.value = int.Parse(value);
        if (verb == "choose" && target.GetComponent<TMP_Dropdown>() is TMP_Dropdown td) td.value = int.Parse(value);
        if (verb == "slide") target.GetComponent<Slider>().value = float.Parse(value);
        // Characters go in one at a time, as keystrokes would; with no value nothing is typed.
        if (verb == "type") foreach (char c in value ?? "") target.GetComponent<TMP_InputField>().Append(c);
    }

    // What the screen shows: each active object with its position and what it draws.
    static void Look()
    {
        // Numbers print with up to two decimals, so a volume of 0.5 shows as 0.5 and a volume of 1
        // as 1.
        Console.WriteLine($"== {SceneManager.GetActiveScene().name}, screen {Screen.width} x {Screen.height} {(Screen.fullScreen ? "full screen" : "windowed")}, volume {AudioListener.volume:0.##}, time scale {Time.timeScale}, cursor {(Cursor.visible ? "shown" : "hidden")} {Cursor.texture?.name}");
        // Only active objects are listed, in the order they were made, so the listing follows the
        // build order.
        foreach (var g in Engine.Objects)
        {
            var p = g.transform.position;
            string s = $"{g.name} ({p.x:0.##}, {p.y:0.##})";
            if (g.transform.localScale.x < 0) s += " facing left";
            if (g.transform is RectTransform rt && (rt.pivot.x != 0.5f || rt.pivot.y != 0.5f)) s += $" pivot ({rt.pivot.x:0.##}, {rt.pivot.y:0.##})";
            if (g.GetComponent<LayoutElement>() is LayoutElement le && le.enabled) s += " wraps";
            if (g.GetComponent<CinemachineVirtualCameraBase>() is CinemachineVirtualCameraBase cam && cam.Follow != null) s += " follows " + cam.Follow.gameObject.name;
            if (g.GetComponent<Slider>() is Slider sl) s += $" slider {sl.value:0.##} of {sl.minValue:0.##}..{sl.maxValue:0.##}";
            if (g.GetComponent<Text>() is Text t) s += $" \"{t.text}\"";
            if (g.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI tm) s += $" \"{tm.text}\"";
            if (g.GetComponent<TMP_InputField>() is TMP_InputField f) s += $" \"{f.text}\"";
            if (g.GetComponent<Image>() is Image im && im.enabled) s += $" image {im.sprite?.name} {im.color}";
            if (g.GetComponent<SpriteRenderer>() is SpriteRenderer sr) s += $" sprite {sr.sprite?.name}{(sr.flipX ? " flipped" : "")} {sr.color}";
            if (g.GetComponent<Dropdown>() is Dropdown d) s += $" [{string.Join(", ", d.options.Select(o => o.text))}] chosen {d.value}";
            if (g.GetComponent<TMP_Dropdown>() is TMP_Dropdown td) s += $" chosen {td.value}";
            if (g.GetComponent<Toggle>() is Toggle tg) s += tg.isOn ? " on" : " off";
            if (g.GetComponent<ParticleSystem>() is ParticleSystem ps) s += $" emits {ps.emission.rateOverTime}{(ps.isPlaying ? ", played" : "")}";
            // Only the bools that are true are listed, such as the golem's isAwoken.
            if (g.GetComponent<Animator>() is Animator a && a.bools.Any(b => b.Value)) s += " playing " + string.Join(", ", a.bools.Where(b => b.Value).Select(b => b.Key));
            Console.WriteLine(s);
        }
    }
}
