// The host's part of the Unity player: it loads a scene by building its objects (Scenes), runs the
// engine stand-in's frames and turns typed commands into the input a phone would give.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lean.Touch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Host
{
    public const string Help = "commands: click PATH | key NAME | tap X Y | drag PATH DX DY | release PATH | "
        + "hit PATH PATH [X Y] | wait SECONDS | show [PATH] | scene NAME | quit";
    /// <summary>
    /// Sticks pressed by a drag and not yet lifted by a release. Membership decides whether the
    /// next drag first sends a pointer-down, and Open empties the set so a new game starts with no
    /// stick held.
    /// </summary>
    static readonly HashSet<JoystickUI> held = new HashSet<JoystickUI>();

    /// <summary>Starts the game afresh at the given scene and runs its first frame.</summary>
    public static void Open(string scene)
    {
        Engine.Reset();
        held.Clear();
        // Subscribing before the load lets Scenes.Build run for this scene as well as for every
        // later load, whether from the scene command or from the game's own LoadScene calls.
        SceneManager.sceneLoaded += Scenes.Build;
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>Runs one typed command, then a frame (wait runs its frames, show none); false on quit.</summary>
    public static bool Run(string line)
    {
        // Runs of spaces count as one separator, so a blank line gives no words and is ignored
        // without running a frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        // Everything after the command word, rejoined with single spaces, so an object path may
        // contain spaces; for example, 'click Canvas/Panel/Play' gives rest 'Canvas/Panel/Play'.
        string rest = string.Join(" ", words.Skip(1));
        try
        {
            switch (words[0])
            {
                // quit, show, wait and an unknown command return before the shared Engine.Frame at
                // the end. quit does so to stop the loop in Main, show so that printing never
                // advances the game, and wait because it runs its own frames.
                case "quit":
                    return false;
                case "show":
                    if (words.Length > 1)
                        Show(Find(rest), 0);
                    else
                    {
                        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale);
                        Engine.Roots.ForEach(root => Show(root, 0));
                    }
                    return true;
                case "wait":
                    // Seconds become frames by rounding seconds over Engine.FrameTime: if
                    // FrameTime were 0.02, 'wait 1' would run 50 frames and 'wait 0.001' none. A
                    // missing number throws IndexOutOfRangeException, which is caught below.
                    for (int i = (int)Math.Round(Number(words[1]) / Engine.FrameTime); i > 0; i--)
                        Engine.Frame();
                    return true;
                case "click":
                    Click(Find(rest), rest);
                    break;
                case "key":
                    Input.ReleaseKey(Enum.Parse<KeyCode>(words[1], true));
                    break;
                case "tap":
                    var finger = new LeanFinger { ScreenPosition = new Vector2(Number(words[1]), Number(words[2])) };
                    Engine.Safely(() => Scenes.Tap.Invoke(finger), "tap");
                    Engine.MouseUp(finger.ScreenPosition);
                    break;
                case "drag":
                    // The path is every word between the command and the last two, which are DX
                    // and DY. With too few words, or non-numbers there, the error is printed
                    // instead.
                    JoystickUI stick = Stick(string.Join(" ", words.Skip(1).SkipLast(2)));
                    // HashSet.Add is true only for a stick not already held, so the first drag
                    // presses at the origin and later drags just move it.
                    if (held.Add(stick))
                        stick.OnPointerDown(new PointerEventData { position = Vector2.zero });
                    // Because the press was at (0,0), DX and DY are the finger's offset: with
                    // yaricap 100, 'drag PATH 50 0' gives sonuc (0.5,0), and 'drag PATH 300 0' is
                    // clamped to (1,0).
                    stick.OnDrag(new PointerEventData { position = new Vector2(Number(words[^2]), Number(words[^1])) });
                    break;
                case "release":
                    JoystickUI lifted = Stick(rest);
                    // Removing the stick makes the next drag press again. OnPointerUp runs even
                    // for a stick that was not held, and it sets sonuc to zero.
                    held.Remove(lifted);
                    lifted.OnPointerUp(new PointerEventData());
                    break;
                case "hit":
                    GameObject a = Find(words[1]), b = Find(words[2]);
                    if (a.GetComponent<Collider2D>() == null || b.GetComponent<Collider2D>() == null)
                        throw new ArgumentException("both objects need a collider");
                    // The contact point is X Y only when both are given, that is, five words;
                    // otherwise it is a's world position.
                    Engine.Collide(a, b, words.Length > 4 ? new Vector2(Number(words[3]), Number(words[4])) : a.transform.position);
                    break;
                case "scene":
                    SceneManager.LoadScene(rest);
                    break;
                default:
                    Console.WriteLine(Help);
                    return true;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine(e.Message + " (" + Help + ")");
            return true;
        }
        Engine.Frame();
        return true;
    }

    /// <summary>
    /// Invariant culture makes '0.5' parse the same whatever the machine's locale; a non-number
    /// throws FormatException, which Run prints.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static GameObject Find(string path) => GameObject.Find(path) ?? throw new ArgumentException("no object " + path);

    static JoystickUI Stick(string path) => Find(path).GetComponent<JoystickUI>() ?? throw new ArgumentException(path + " has no joystick");

    /// <summary>Presses a button or flips a toggle, as a finger would if it is there to be touched.</summary>
    static void Click(GameObject go, string path)
    {
        Button button = go.GetComponent<Button>();
        Toggle toggle = go.GetComponent<Toggle>();
        bool hidden = false;
        // Walks from the object up to the root. A zero x or y scale anywhere on the chain hides
        // it, which is how Scenes keeps the scale-0 panels and the sayfa label out of reach.
        for (Transform t = go.transform; t != null; t = t.parent)
            hidden |= t.localScale.x == 0 || t.localScale.y == 0;
        // The checks run in order, so a hidden disabled button reports hidden, and an object with
        // both a Button and a Toggle is pressed as a button.
        if (hidden)
            Console.WriteLine(path + " is hidden");
        else if (button != null && !button.enabled)
            Console.WriteLine(path + " is disabled");
        else if (button != null)
            Engine.Safely(button.onClick.Invoke, path);
        else if (toggle != null)
            Engine.Safely(() => toggle.isOn = !toggle.isOn, path);
        else
            Console.WriteLine(path + " is neither a button nor a toggle");
    }

    /// <summary>Prints an object and its children with what a player would see of them.</summary>
    static void Show(GameObject go, int depth)
    {
        Transform t = go.transform;
        var children = Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject).ToList();
        // One or two plain children, such as a button's label, share their parent's line.
        bool inline = children.Count <= 2 && children.All(c => c.transform.childCount == 0);
        Console.WriteLine(new string(' ', depth * 2) + Describe(go)
            + (inline ? string.Concat(children.Select(c => "  | " + Describe(c))) : ""));
        if (!inline)
            children.ForEach(child => Show(child, depth + 1));
    }

    static string Describe(GameObject go)
    {
        var parts = new List<string> { go.name };
        Transform t = go.transform;
        if (go.tag != "Untagged")
            parts.Add("[" + go.tag + "]");
        // Objects with a RectTransform skip the world position. Others show it and, when the z
        // rotation is not zero, show that too to one decimal, as in 'turned 90'.
        if (!(t is RectTransform))
            parts.Add("at " + t.position + (t.rotation.eulerAngles.z != 0 ? " turned " + t.rotation.eulerAngles.z.ToString("0.#") : ""));
        if (t.localScale != Vector3.one)
            parts.Add("scale " + t.localScale);
        // Each component adds at most one part, from the first case that matches. The when guards
        // keep enabled buttons, silent audio, enabled colliders, and still bodies or sticks out of
        // the line.
        foreach (Component c in go.GetComponents<Component>())
            switch (c)
            {
                case Text text: parts.Add("\"" + text.text + "\""); break;
                case Image image: parts.Add("sprite " + (image.sprite?.name ?? "none") + (image.enabled ? "" : " (hidden)")); break;
                case Button button when !button.enabled: parts.Add("disabled"); break;
                case Toggle toggle: parts.Add(toggle.isOn ? "on" : "off"); break;
                case Animator animator: parts.Add(string.Join(" ", animator.Bools.Select(p => p.Key + "=" + p.Value))); break;
                case AudioSource audio when audio.isPlaying: parts.Add("playing " + audio.clip?.name); break;
                case ParticleSystem particles when particles.isPlaying: parts.Add("particles playing"); break;
                case Collider2D collider when !collider.enabled: parts.Add("collider off"); break;
                case Collider collider when !collider.enabled: parts.Add("collider off"); break;
                case Rigidbody2D body when body.velocity.magnitude > 0: parts.Add("velocity " + body.velocity); break;
                case JoystickUI joystick when joystick.sonuc.magnitude > 0: parts.Add("stick " + (Vector2)joystick.sonuc); break;
            }
        // activeSelf is the object's own flag only, so a child under an inactive parent is not
        // marked.
        if (!go.activeSelf)
            parts.Add("(inactive)");
        return string.Join("  ", parts);
    }
}
