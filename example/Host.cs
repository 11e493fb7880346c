// The example host: does Unity's part for the game's scripts. It loads the scenes that Scenes builds, runs frames,
// and delivers the commands' input; `show` prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host
{
    /// <summary>
    /// Scenes.Build is handed to Engine before LoadScene runs, and quitRequested is cleared so the
    /// loop in Program reads commands. One frame then runs after the load, before any command.
    /// </summary>
    public void Start(int scene)
    {
        Engine.sceneBuilder = Scenes.Build;
        Application.quitRequested = false;
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>
    /// Uses the invariant culture, so "1.5" reads the same on every machine. Text that is not a
    /// number throws FormatException, which Run catches.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // The mouse at a world point, through the main camera.
    static void Mouse(string x, string y) => Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(Number(x), Number(y), 0));

    /// <summary>
    /// Splits at the first '/' only. For "Menu/Panel/Play", GameObject.Find finds the root "Menu",
    /// then Transform.Find finds "Panel/Play" below it. A path with no '/' gives the root itself,
    /// and a missing root or child gives null.
    /// </summary>
    static GameObject Path(string path)
    {
        string[] names = path.Split('/', 2);
        GameObject root = GameObject.Find(names[0]);
        Transform found = root == null || names.Length == 1 ? root?.transform : root.transform.Find(names[1]);
        return found == null ? null : found.gameObject;
    }

    /// <summary>
    /// Falls back to the name with "(Clone)" added, which is how Unity names an instantiated copy,
    /// so "move Car" also finds "Car(Clone)".
    /// </summary>
    static GameObject Named(string name) => GameObject.Find(name) ?? GameObject.Find(name + "(Clone)");

    // As the EventSystem: only an active, enabled, interactable button on an enabled canvas takes a click.
    static bool Clickable(Button button)
    {
        if (!button || !button.gameObject.activeInHierarchy || !button.enabled || !button.interactable) return false;
        // Walks from the button's own object up to the root, so a disabled Canvas on the button
        // itself or on any parent blocks the click.
        for (Transform t = button.transform; t != null; t = t.parent)
            if (t.GetComponent<Canvas>() is Canvas canvas && !canvas.enabled) return false;
        return true;
    }

    // As Unity, an exception in a listener is printed and the game goes on.
    static void Listeners(Button button)
    {
        try { button.onClick.Invoke(); }
        catch (Exception e) { Debug.LogException(e); }
    }

    /// <summary>Runs one command; each runs at least one frame.</summary>
    public void Run(string line)
    {
        // Runs of spaces give no empty words, so "click  A" still has two. A blank line returns
        // here, before any frame.
        string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return;
        // A click does not run at once: it is handed to the Engine.Frame call after the switch and
        // runs inside that frame.
        Action inFrame = null;
        try
        {
            switch (a[0])
            {
                case "frames":
                    // Counts down to 2, since the Engine.Frame after the switch makes the last
                    // frame. "frames 3" runs two here plus that one, and "frames 0" or "frames 1"
                    // still runs one.
                    for (int i = int.Parse(a[1]); i > 1; i--) Engine.Frame();
                    break;
                case "click":
                    // A missing path gives a null button through ?., and Clickable turns it away.
                    Button button = Path(a[1])?.GetComponent<Button>();
                    if (Clickable(button)) inFrame = () => Listeners(button);
                    else Console.WriteLine("cannot click " + a[1]);
                    break;
                case "set":
                    GameObject control = Path(a[1]);
                    // A slider is tried before a toggle. bool.Parse takes "true" or "false" in any
                    // letter case and throws FormatException on anything else.
                    if (control?.GetComponent<Slider>() is Slider slider) slider.value = Number(a[2]);
                    else if (control?.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = bool.Parse(a[2]);
                    else Console.WriteLine("no slider or toggle " + a[1]);
                    break;
                case "activate":
                    // As the editor's Inspector ticks an object active (the debug menu's button is hidden in the game).
                    Path(a[1]).SetActive(true);
                    break;
                case "down":
                case "drag":
                    // The button stays held after this command, so later "drag" commands move a
                    // held pointer until "up" lets go.
                    Mouse(a[1], a[2]);
                    Input.SetMouseButton(true);
                    break;
                case "tap":
                    // Presses, then falls into "up". The press and the move are seen together in
                    // one frame, and the release in the frame after the switch, so a tap takes two
                    // frames.
                    Input.SetMouseButton(true);
                    goto case "up";
                case "up":
                    // The pointer comes to the point with the button held, then lets go.
                    Mouse(a[1], a[2]);
                    Engine.Frame();
                    Input.SetMouseButton(false);
                    break;
                case "key":
                    // An unknown key name makes Enum.Parse throw ArgumentException, which the
                    // catch below takes.
                    Input.PressKey(Enum.Parse<KeyCode>(a[1]));
                    break;
                case "scroll":
                    Input.Scroll(Number(a[1]));
                    break;
                case "move":
                    // An object found under neither name gives null and so a
                    // NullReferenceException, which is caught below.
                    Named(a[1]).transform.position = new Vector3(Number(a[2]), Number(a[3]), 0);
                    break;
                case "break":
                    // As physics breaks a joint that passes its breakForce: the beam's first joint.
                    Physics2D.Break(GameObject.FindGameObjectsWithTag("Beam").FirstOrDefault(g => g.name == a[1]).GetComponent<Joint2D>());
                    break;
                // Nothing to do here: their output comes after the frame, so it shows the state
                // that frame left.
                case "show":
                case "prefs":
                    break;
                default:
                    Console.WriteLine("unknown command " + a[0]);
                    // An unknown command returns without running a frame.
                    return;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is NullReferenceException)
        {
            // Only the four exception kinds in the filter are caught, for example a command
            // missing its argument (IndexOutOfRangeException) or a missing object. Any other
            // exception goes up to the caller, and a caught one runs no frame.
            Console.WriteLine("cannot run: " + line);
            return;
        }
        // inFrame is null unless a click was accepted.
        Engine.Frame(inFrame);
        if (a[0] == "show") Show();
        if (a[0] == "prefs") foreach (string pref in PlayerPrefs.Lines()) Console.WriteLine(pref);
    }

    /// <summary>
    /// Opaque white prints nothing, so only tinted items show a colour, written as a space followed
    /// by the colour's text.
    /// </summary>
    static string Tint(Color c) => c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1 ? "" : " " + c;

    // What the screen would show: each active, enabled and visible canvas with its buttons, images and texts,
    // then the level's beams, snaps, car, key and explosions.
    static void Show()
    {
        // Prints the scene line first, then one line per shown canvas built by Describe, then the
        // level's objects found by tag or by type.
        Camera cam = Camera.main;
        Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex}  timeScale {Mathf.Show(Time.timeScale)}  camera {cam.transform.position} size {Mathf.Show(cam.orthographicSize)}");
        foreach (Canvas canvas in UnityEngine.Object.FindObjectsOfType<Canvas>())
        {
            CanvasGroup group = canvas.GetComponent<CanvasGroup>();
            // A canvas counts as hidden when it is disabled or when its CanvasGroup has an alpha
            // of 0 or less.
            if (!canvas.enabled || (group != null && group.alpha <= 0)) continue;
            var items = new List<string>();
            Describe(canvas.transform, items);
            Console.WriteLine($"{canvas.name}: {string.Join(" ", items)}");
        }
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("Beam"))
        {
            Beam beam = g.GetComponent<Beam>();
            // Ropes are drawn by a LineRenderer, so their colour comes from its material. Other
            // beams read their SpriteRenderer.
            Color color = beam.isRope ? g.GetComponent<LineRenderer>().material.color : g.GetComponent<SpriteRenderer>().color;
            // A beam with both ends set prints them as "a-b". Otherwise it prints the beam's own
            // position.
            string ends = beam.start && beam.end ? $"{beam.start.transform.position}-{beam.end.transform.position}" : $"at {g.transform.position}";
            Console.WriteLine($"beam {g.name}: material {beam.material} {ends}{Tint(color)}");
        }
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("Snap"))
            Console.WriteLine($"snap {g.name} {g.transform.position}");
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("Car"))
            Console.WriteLine($"car {g.name} {g.transform.position} engine {(g.GetComponent<Car>().engine.isPlaying ? "on" : "off")}");
        foreach (KeyGather key in UnityEngine.Object.FindObjectsOfType<KeyGather>())
            if (key.GetComponent<SpriteRenderer>().enabled) Console.WriteLine($"key {key.transform.position}");
        foreach (ParticleSystem burst in UnityEngine.Object.FindObjectsOfType<ParticleSystem>())
            if (burst.name == "Burst") Console.WriteLine($"explosion {burst.transform.parent.position}");
    }

    /// <summary>
    /// Works depth first in child order. Each child adds at most one item, tried in turn as button,
    /// slider, toggle, image with a sprite, then non-empty text. Its children are described after
    /// it, even under a button. Newlines become \n so each canvas stays on one line.
    /// </summary>
    static void Describe(Transform t, List<string> items)
    {
        foreach (Transform child in Enumerable.Range(0, t.childCount).Select(t.GetChild))
        {
            GameObject g = child.gameObject;
            // Checks activeSelf, and continue skips the recursion, so an inactive child hides its
            // whole subtree.
            if (!g.activeSelf) continue;
            if (g.GetComponent<Button>() is Button b)
                items.Add($"[{g.name}{(b.interactable ? "" : " locked")}{(b.enabled ? "" : " off")}{Tint(b.image.color)}]");
            else if (g.GetComponent<Slider>() is Slider slider) items.Add($"{g.name}={Mathf.Show(slider.value)}");
            else if (g.GetComponent<Toggle>() is Toggle toggle) items.Add($"{g.name}={toggle.isOn}");
            else if (g.GetComponent<Image>() is Image image && image.enabled && image.sprite != null) items.Add($"{g.name}:{image.sprite.name}{Tint(image.color)}");
            else if (g.GetComponent<Text>() is Text text && text.enabled && !string.IsNullOrEmpty(text.text))
                items.Add($"\"{text.text.Replace("\n", "\\n")}\"{Tint(text.color)}");
            Describe(child, items);
        }
    }
}
