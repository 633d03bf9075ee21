// The host: Unity's player for this project. It loads "menuPrincipal", runs frames of the engine
// stand-in and reads typed commands, one a line, until standard input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    static bool quit;

    public static void Main()
    {
        // Starts with a reset world and the main menu, then runs one command per line. The loop
        // stops at end of input, or after a command during which Application.Quit set quit.
        FreshStart();
        string line;
        while (!quit && (line = Console.ReadLine()) != null) Execute(line);
    }

    /// <summary>A new run: empty prefs, no signed-in user, no loaded ads, time 0, the main menu.</summary>
    public static void FreshStart()
    {
        Runtime.Reset();
        PlayGamesPlatform.Reset();
        RewardBasedVideoAd.Reset();
        // This static flag is not touched by Runtime.Reset, so it is cleared here by hand, next to
        // the fresh RewardBasedVideoAd instance that Reset just made.
        menuPrincipal.rewardBasedEventHandlersSet = false;
        quit = false;
        // Runtime.Reset has already called Application.Reset, which drops older handlers. So each
        // FreshStart leaves exactly one quitting handler; the subscription must come after the
        // reset.
        Application.quitting += () =>
        {
            quit = true;
            Console.WriteLine("the game quits");
        };
        // Registrar must run before LoadScene, because LoadScene looks up the builder by scene
        // name.
        Escenas.Registrar();
        Runtime.LoadScene("menuPrincipal");
        // One frame runs before any command, so the menu's scripts have received Start before
        // input arrives.
        Runtime.Frame();
    }

    /// <summary>Runs one command, up to a #; a press, drag, release or click comes as the input of one frame.</summary>
    public static void Execute(string line)
    {
        // Text after '#' is dropped, and runs of spaces count as one: "click comprarM4  # buy"
        // gives the words click and comprarM4.
        string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Once the game has quit, every later line is ignored without output.
        if (words.Length == 0 || quit) return;
        // Reads checks that the words at the given places parse as invariant-culture floats. The
        // when guards use it, so a malformed command falls through to the default case and is
        // reported as unknown.
        bool Reads(params int[] at) => at.All(i => float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out _));
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            // Both "click name" and "click name 3" pass this guard. The optional number is
            // truncated to an int and passed to int parameters.
            case "click" when words.Length > 1 && (words.Length == 2 || Reads(2)):
                Runtime.Frame(() => Click(words[1], words.Length > 2 ? (int)Number(2) : 0));
                break;
            case "press" when words.Length > 3 && Reads(2, 3):
                Runtime.Frame(() => Point<IPointerDownHandler>(words[1], Number(2), Number(3), (h, e) => h.OnPointerDown(e)));
                break;
            case "drag" when words.Length > 3 && Reads(2, 3):
                Runtime.Frame(() => Point<IDragHandler>(words[1], Number(2), Number(3), (h, e) => h.OnDrag(e)));
                break;
            case "release" when words.Length > 1:
                // A release carries no position, so the handlers get (0, 0).
                Runtime.Frame(() => Point<IPointerUpHandler>(words[1], 0, 0, (h, e) => h.OnPointerUp(e)));
                break;
            case "wait" when words.Length > 1 && Reads(1):
                // Seconds become whole frames: wait 1 gives 1 / 0.02 = 50 frames, and wait 0.01
                // rounds to 0 frames and so runs none.
                for (int i = (int)Math.Round(Number(1) / Runtime.FrameSeconds); i > 0 && !quit; i--) Runtime.Frame();
                break;
            case "show":
                // Only root objects that are active themselves are printed; Show walks down to
                // their active children.
                foreach (GameObject g in Runtime.Objects.Where(g => g.transform.parent is null && g.activeSelf).ToList())
                    Show(g, 0);
                break;
            default:
                Console.WriteLine($"unknown command: {line}");
                return;
        }
    }

    static void Click(string name, int number)
    {
        // The first object with this name that carries a Button is checked for being on screen and
        // interactable. With no such object, the click still goes on to look for a handler method.
        GameObject target = Runtime.Objects.FirstOrDefault(g => g.name == name && g.GetComponent<Button>() != null);
        if (target != null && !(target.activeInHierarchy && target.GetComponent<Button>().interactable))
        {
            Console.WriteLine($"{name} is {(target.activeInHierarchy ? "disabled" : "not on screen")}");
            return;
        }
        // The first active, enabled script that declares a public instance method named like the
        // button gets called. Only that one script is called.
        foreach (MonoBehaviour script in Runtime.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()))
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method is null || !script.enabled) continue;
            // Each int parameter gets the click number, and every other parameter gets a fresh
            // PointerEventData.
            object[] args = method.GetParameters()
                .Select(p => p.ParameterType == typeof(int) ? (object)number : new PointerEventData()).ToArray();
            try { method.Invoke(script, args); }
            catch (TargetInvocationException e) { Runtime.Report(script, e.InnerException); }
            return;
        }
        Console.WriteLine($"nothing to click: {name}");
    }

    static void Point<THandler>(string name, float x, float y, Action<THandler, PointerEventData> send)
    {
        // GameObject.Find only sees active objects, so a hidden stick counts as not on screen.
        GameObject target = GameObject.Find(name);
        if (target is null)
        {
            Console.WriteLine($"{name} is not on screen");
            return;
        }
        var data = new PointerEventData { position = new Vector2(x, y) };
        // Every handler of that interface type on the object gets the same event data. A throwing
        // handler is reported, and the rest still run.
        foreach (THandler handler in target.GetComponents<THandler>())
            try { send(handler, data); }
            catch (Exception e) { Runtime.Report(handler as MonoBehaviour, e); }
    }

    /// <summary>A line an active object: its text, a disabled button, colour, sprite and place in the play field.</summary>
    static void Show(GameObject g, int depth)
    {
        string line = new string(' ', depth * 2) + g.name;
        if (g.GetComponent<Text>() is Text text) line += $" \"{text.text}\"";
        if (g.GetComponent<Button>() is Button button && !button.interactable) line += " [disabled]";
        if (g.GetComponent<SpriteRenderer>() is SpriteRenderer renderer)
            line += (renderer.enabled ? "" : " [hidden]") + Look(renderer.color, renderer.sprite);
        if (g.GetComponent<Graphic>() is Graphic graphic) line += Look(graphic.color, (graphic as Image)?.sprite);
        // World x and z are printed only for objects that are not UI. Adding 0.0 turns a rounded
        // -0 into 0, so -0.04 prints as "0" and not "-0".
        if (!(g.transform is RectTransform))
            line += string.Format(CultureInfo.InvariantCulture, " x={0:0.#} z={1:0.#}", Math.Round(g.transform.position.x, 1) + 0.0,
                Math.Round(g.transform.position.z, 1) + 0.0);
        Console.WriteLine(line);
        foreach (Transform child in g.transform.children.Where(c => c.gameObject.activeSelf)) Show(child.gameObject, depth + 1);
    }

    /// <summary>
    /// Colours are compared by their printed form, so only a colour that prints differently from
    /// white is shown.
    /// </summary>
    static string Look(Color color, Sprite sprite) =>
        (color.ToString() == Color.white.ToString() ? "" : $" color={color}") + (sprite is null ? "" : $" sprite={sprite.name}");
}
