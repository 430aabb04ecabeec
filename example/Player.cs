/*
 * The player: stands in for the Unity player. It builds the scene, sets Application.dataPath to
 * ./Data, runs a first frame, then reads one command a line from the script named as its argument,
 * else from standard input, and runs one frame after each line (README lists the commands).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public const float Dt = 1f / 60;

    public static void Main(string[] args)
    {
        Application.dataPath = Directory.CreateDirectory("Data").FullName;
        Scene.Build();
        PlayerLoop.Frame(Dt);
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        string line;
        while (!PlayerLoop.quit && (line = input.ReadLine()) != null)
            Run(line);
    }

    // Runs one command line, then its frames.
    public static void Run(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#"))
            return;
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        try
        {
            string rest = line.Substring(words[0].Length).Trim();
            switch (words[0])
            {
                case "type": Need(words[1]).GetComponent<InputField>().text = words.Length > 2 ? words[2] : ""; break;
                case "click": PlayerLoop.Click(Need(rest)); break;
                case "key": PlayerLoop.Press(Enum.Parse<KeyCode>(rest)); break;
                case "wait": frames = (int)Math.Round(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture) / Dt); break;
                case "show": Console.WriteLine(Show(Need(rest))); break;
                default: Call(Need(words[0]), words[1], words.Length > 2 ? words[2] : null); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + line + ": " + (e is TargetInvocationException ? e.InnerException : e).Message);
        }
        try
        {
            for (int i = 0; i < frames && !PlayerLoop.quit; i++)
                PlayerLoop.Frame(Dt);
        }
        catch (Exception e)
        {
            Console.WriteLine("error in a frame after " + line + ": " + e.Message);
        }
    }

    static GameObject Need(string name) => Find(name) ?? throw new ArgumentException("no object " + name);

    // A button's click: the public method of that name on a component of the object, its
    // argument converted to the parameter's type (an int or bool overload before a string one).
    static void Call(GameObject target, string method, string argument)
    {
        foreach (Component c in target.components)
            foreach (MethodInfo m in c.GetType().GetMethods().Where(m => m.Name == method).OrderBy(m => m.GetParameters().Any(p => p.ParameterType == typeof(string))))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0 && argument == null)
                {
                    m.Invoke(c, null);
                    return;
                }
                if (ps.Length != 1 || argument == null)
                    continue;
                object value = ps[0].ParameterType == typeof(int) && int.TryParse(argument, out int i) ? i
                    : ps[0].ParameterType == typeof(bool) && bool.TryParse(argument, out bool b) ? b
                    : ps[0].ParameterType == typeof(string) ? argument : null;
                if (value != null)
                {
                    m.Invoke(c, new[] { value });
                    return;
                }
            }
        throw new ArgumentException("no method " + method + (argument == null ? "" : "(" + argument + ")") + " on " + target.name);
    }

    static GameObject Root(string name) => PlayerLoop.roots.FirstOrDefault(t => t.gameObject.name == name)?.gameObject;

    // An object by path from a root, else, for a plain name, the first of that name nearest a root;
    // inactive objects too.
    public static GameObject Find(string path)
    {
        string[] parts = path.Split('/', 2);
        GameObject root = Root(parts[0]);
        GameObject go = parts.Length == 1 ? root : root?.transform.Find(parts[1])?.gameObject;
        return go ?? (path.Contains('/') ? null : PlayerLoop.All().Where(g => g.name == path).OrderBy(Depth).FirstOrDefault());
    }

    static int Depth(GameObject go) => go.transform.parent == null ? 0 : 1 + Depth(go.transform.parent.gameObject);

    static string PathOf(GameObject go) => go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;

    // One line of what a person would see of the object.
    public static string Show(GameObject go)
    {
        List<string> parts = new List<string> { PathOf(go), go.activeInHierarchy ? "active" : go.activeSelf ? "active, parent hidden" : "inactive", "at " + go.transform.localPosition };
        foreach (Component c in go.components)
            parts.Add(c switch
            {
                Text t => "Text \"" + t.text?.Replace("\n", "\\n") + "\" " + t.color + " font " + t.font?.name + " size " + t.fontSize,
                Image i => "Image " + i.sprite?.name + " " + i.color,
                RawImage r => "RawImage " + r.texture?.name,
                InputField f => "InputField \"" + f.text + "\"",
                RectTransform r when r.size.x != 0 || r.size.y != 0 => "size " + r.size,
                Camera cam => "Camera rect " + cam.rect + " position " + cam.transform.localPosition + " rotation " + cam.transform.rotation + " size " + cam.orthographicSize,
                Animator a => "Animator speed " + a.speed,
                SpriteRenderer s => "SpriteRenderer " + s.sprite?.name,
                _ => null,
            });
        return string.Join("; ", parts.Where(p => p != null));
    }
}
