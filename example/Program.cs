// The host's part: starts a scene list, runs the engine's frame loop and reads typed commands.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
    public static void Main(string[] args)
    {
        // An exact argument "pony" picks the one-scene pony build; without it the four-scene
        // default list is started.
        Engine.Start(args.Contains("pony") ? Scenes.Pony : Scenes.Default);
        string line;
        // Quit is tested before each read, so a command that ends the game stops the loop at once;
        // end of input, where ReadLine gives null, also ends it.
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// Runs one typed command
    /// </summary>
    public static void Run(string line)
    {
        // Runs of spaces collapse, so "click  10   20" gives three words; a blank line gives no
        // words and the switch below sees null.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Invariant culture makes "0.5" parse alike in every locale; a missing word throws
        // IndexOutOfRangeException and a non-number FormatException, and both end in the usage
        // line.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "wait":
                    Engine.Wait(Number(1));
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(Number(1), Number(2));
                    // One frame runs after the pointer moves, so scripts reading the position get
                    // a frame to react to it.
                    Engine.Frame();
                    break;
                case "click":
                    // Only a fourth word equal to "right" makes a right click; any other word, or
                    // none, clicks with the left button.
                    Engine.Click(Number(1), Number(2), words.Length > 3 && words[3] == "right");
                    break;
                case "press":
                    if (!Engine.Press(words[1]))
                    {
                        Console.WriteLine($"nothing named {words[1]} on screen");
                    }
                    break;
                case "slide":
                    // Find searches active objects only; no match and a match without a Slider
                    // both give null and the same message.
                    var slider = GameObject.Find(words[1])?.GetComponent<Slider>();
                    if (slider == null)
                    {
                        Console.WriteLine($"no slider named {words[1]} on screen");
                    }
                    else
                    {
                        // The setter fires onValueChanged only when the new number differs from
                        // the current one.
                        slider.value = Number(2);
                    }
                    break;
                case "axis":
                    CrossPlatformInputManager.SetAxis(words[1], Number(2));
                    break;
                case "screen":
                    Screen.width = (int)Number(1);
                    Screen.height = (int)Number(2);
                    Engine.Frame();
                    break;
                case "show":
                    // A bare "show" passes null, which lists every active text and slider instead
                    // of one object.
                    Show(words.ElementAtOrDefault(1));
                    break;
                default:
                    Console.WriteLine($"unknown command: {words[0]}");
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine($"usage: wait S | mouse X Y | click X Y [right] | press NAME | slide NAME V | axis NAME V | screen W H | show [NAME]");
        }
    }

    /// <summary>
    /// Prints each active text and slider, or the position and public fields of the objects of a name
    /// </summary>
    static void Show(string name)
    {
        if (name == null)
        {
            Console.WriteLine($"scene {Engine.scene}, time {Time.time:0.##} s");
            foreach (var gameObject in Engine.Active())
            {
                gameObject.GetComponents<Text>().ToList().ForEach(t => Console.WriteLine($"{gameObject.name}: {t.text}"));
                gameObject.GetComponents<Slider>().ToList().ForEach(s => Console.WriteLine($"{gameObject.name}: {s.value:0.##}"));
            }
            return;
        }
        var targets = Engine.Active().Where(g => g.name == name).ToList();
        if (targets.Count == 0)
        {
            Console.WriteLine($"nothing named {name} on screen");
        }
        foreach (var target in targets)
        {
            // UI elements report anchored position and size; other objects report world position
            // and Euler angles.
            Console.WriteLine(target.transform is RectTransform rect ? $"{name} at {rect.anchoredPosition}, size {rect.sizeDelta}"
                : $"{name} at {target.transform.position}, angles {target.transform.eulerAngles}");
            // Skip(1) drops the Transform, which the GameObject constructor always adds first.
            foreach (var component in target.GetComponents<Component>().Skip(1))
            {
                // Public fields only, leaving out enabled and any declared on UnityEngine.Object
                // such as name; a collection prints its count, so a list of six gives "6 items",
                // and a null field prints "null".
                var fields = component.GetType().GetFields().Where(f => f.Name != "enabled" && f.DeclaringType != typeof(UnityEngine.Object))
                    .Select(f => (f.Name, Value: f.GetValue(component)))
                    .Select(f => $"{f.Name} = {(f.Value is ICollection list ? list.Count + " items" : f.Value ?? "null")}");
                Console.WriteLine($"  {component.GetType().Name}: {string.Join(", ", fields)}");
            }
        }
    }
}
