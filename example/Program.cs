using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// The program's start: does what the engine does from the scenes. Builds them (see Scenes),
/// then hands the scripts button clicks, frames and pointer events typed one a line.
/// </summary>
public class Program
{
    public static bool quit = false;

    static Program()
    {
        Application.quitting += () => quit = true;
    }

    public static void Main()
    {
        Open();
        Console.WriteLine(Screen());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line) ? Screen() : "nothing here answers: " + line);
        }
    }

    /// <summary>
    /// Registers how the scenes are built, then loads the main menu.
    /// </summary>
    public static void Open()
    {
        quit = false;
        SceneManager.sceneBuilder = Scenes.Build;
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// "frame seconds", "enter object", "exit object", or a script's public method with its
    /// integer arguments, as a button's On Click calls it. False when the line names nothing.
    /// </summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return false;
        if (words[0] == "frame" && words.Length == 2)
        {
            if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Time.deltaTime)) return false;
            Send("Update", new object[0], BindingFlags.Public | BindingFlags.NonPublic, false);
            return true;
        }
        if ((words[0] == "enter" || words[0] == "exit") && words.Length == 2)
        {
            GameObject target = SceneManager.objects.Find(o => o.activeSelf && o.name == words[1] && o.GetComponent<EventTrigger>() != null);
            if (target == null) return false;
            EventTrigger trigger = target.GetComponent<EventTrigger>();
            if (words[0] == "enter") trigger.OnPointerEnter(new PointerEventData());
            else trigger.OnPointerExit(new PointerEventData());
            return true;
        }
        object[] args = new object[words.Length - 1];
        for (int i = 1; i < words.Length; i++)
        {
            if (!int.TryParse(words[i], out int value)) return false;
            args[i - 1] = value;
        }
        return Send(words[0], args, BindingFlags.Public, true) > 0;
    }

    /// <summary>
    /// Calls the method of that name, taking those integers, on the scripts of the scene's active
    /// objects: on each of them, or on the first that has it. Returns how many were called.
    /// </summary>
    public static int Send(string method, object[] args, BindingFlags access, bool once)
    {
        int called = 0;
        foreach (GameObject go in SceneManager.objects.Where(o => o.activeSelf).ToArray())
        {
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo m = script.GetType().GetMethod(method, access | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m == null || m.GetParameters().Length != args.Length) continue;
                if (m.GetParameters().Any(p => p.ParameterType != typeof(int))) continue;
                m.Invoke(script, args);
                called++;
                if (once) return called;
            }
        }
        return called;
    }

    /// <summary>
    /// The scene's active objects, each with its text or its sprite where it has one.
    /// </summary>
    public static string Screen()
    {
        return string.Join(" ", SceneManager.objects.Where(o => o.activeSelf).Select(o =>
        {
            UnityEngine.UI.Text text = o.GetComponent<UnityEngine.UI.Text>();
            SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
            if (text != null) return o.name + "=" + text.text;
            if (renderer != null && renderer.sprite != null) return o.name + "=" + renderer.sprite.name;
            return o.name;
        }));
    }
}
