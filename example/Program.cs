// The host's part, and the game's start: loads MenuPrincipal, then runs the typed commands, one a
// line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Start("MenuPrincipal");
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null) Console.Write(Do(line));
    }

    /// <summary>Runs one command and returns what it prints.</summary>
    public static string Do(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string name = words.Length > 1 ? words[1] : "";
        GameObject target = Engine.Objects.FirstOrDefault(o => o.name == name);
        switch (words[0])
        {
            case "click":
                if (target != null) target.SendMessage("OnMouseDown");
                else Engine.Press(name);
                if (Engine.Frame()) Engine.Frame();
                return "";
            case "hover":
                target?.SendMessage("OnMouseOver");
                return "";
            case "leave":
                target?.SendMessage("OnMouseExit");
                return "";
            case "wait":
                Engine.Run(float.Parse(name, CultureInfo.InvariantCulture));
                return "";
            case "look":
                return Look();
            case "":
                return "";
        }
        return "commands: click NAME, hover NAME, leave NAME, wait SECONDS, look\n";
    }

    /// <summary>The screen as text: the scene and time, what OnGUI drew, each TextMesh, each enabled renderer.</summary>
    static string Look()
    {
        var screen = new StringBuilder($"{Application.loadedLevelName}, {Time.time.ToString("0.00", CultureInfo.InvariantCulture)} s\n");
        foreach (string drawn in Engine.Drawn) screen.Append("  ").Append(drawn).Append('\n');
        foreach (GameObject go in Engine.Objects)
        {
            TextMesh text = go.GetComponent<TextMesh>();
            if (text != null) screen.Append($"  {go.name}: {text.text}\n");
            Renderer r = go.renderer;
            if (r != null && r.enabled)
                screen.Append($"  {go.name} at {go.transform.position}: {(r is SpriteRenderer s && s.sprite != null ? s.sprite.name : r.material.color)}\n");
        }
        return screen.ToString();
    }
}
