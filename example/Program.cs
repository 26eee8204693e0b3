// The host's part: starts the game and runs its frames from commands typed on standard input,
// one a line, until the input ends or Quit is clicked.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Scenes.Start();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Console.Write(Do(line));
        }
    }

    /// <summary>Carries out one command and returns what it prints.</summary>
    public static string Do(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.FirstOrDefault();
        // axis and slide end with a value; an axis name may hold a space, as "Mouse X" does.
        bool valued = verb is "axis" or "slide";
        string name = string.Join(" ", words.Skip(1).SkipLast(valued ? 1 : 0));
        float value = valued && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0;
        GameObject target = Find(name, verb != "show");
        switch (verb)
        {
            case "frames":
                int.TryParse(name, out int frames);
                for (int i = 0; i < frames; i++)
                {
                    Engine.Frame();
                }
                return "";
            case "press":
                Input.PressButton(name);
                break;
            case "axis":
                Input.SetAxis(name, value);
                return "";
            case "click" when target?.GetComponent<Button>() != null:
                target.GetComponent<Button>().onClick.Invoke();
                break;
            case "slide" when target?.GetComponent<Slider>() != null:
                target.GetComponent<Slider>().value = value;
                break;
            case "goto" when target != null:
                Find("player", true).transform.position = target.transform.position;
                break;
            case "show" when words.Length == 1:
                return string.Concat(Engine.scene.Where(o => o.activeInHierarchy && o.GetComponent<Text>() != null)
                    .Select(o => o.name + ": " + o.GetComponent<Text>().text.Replace("\n", ", ") + "\n"));
            case "show" when target != null:
                return Inspect(target);
            case "click" or "slide" or "goto" or "show":
                return "nothing active is named " + name + "\n";
            default:
                return "commands: frames N, press NAME, axis NAME VALUE, click NAME, slide NAME VALUE, goto NAME, show [NAME]\n";
        }
        Engine.Frame();
        return "";
    }

    /// <summary>The first object of the scene with this name, active or, for show, not.</summary>
    public static GameObject Find(string name, bool active) =>
        Engine.scene.FirstOrDefault(o => o.name == name && (o.activeInHierarchy || !active));

    /// <summary>Place, rotation, activity and the public fields of each component, as the inspector shows them.</summary>
    static string Inspect(GameObject shown)
    {
        string text = shown.name + ": position " + shown.transform.position + ", rotation " + shown.transform.eulerAngles
            + ", active " + shown.activeInHierarchy + "\n";
        foreach (Component component in shown.GetComponents<Component>())
        {
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                text += "  " + component.GetType().Name + "." + field.Name + " = " + Format(field.GetValue(component)) + "\n";
            }
        }
        return text;
    }

    static string Format(object value) => value switch
    {
        IDictionary entries => string.Join(", ", entries.Keys.Cast<object>().Select(key => key + " " + entries[key])),
        Component component => component.gameObject.name,
        GameObject gameObject => gameObject.name,
        LayerMask mask => mask.value.ToString(),
        IFormattable number => number.ToString(null, CultureInfo.InvariantCulture),
        null => "none",
        _ => value.ToString(),
    };
}
