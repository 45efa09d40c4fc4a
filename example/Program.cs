// The host example: registers the scenes and prefabs, loads MainMenu and runs frames at 60 a second.
// Each line on standard input is one player action:
//   tap                 pointer down on the top active IPointerDownHandler
//   click Type.Method   a button: that public method on the active component of that type
//   key Escape          the key held for one frame
//   wait S              S seconds of frames
//   show                the active texts on screen, one per line, with their object names
// It ends at the end of input or on Application.Quit.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.LoadScene("MainMenu");
        Host.Step();
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts[0].StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            if (!Command(parts[0], parts.Length > 1 ? parts[1].Trim() : string.Empty))
            {
                Console.WriteLine("? " + line.Trim());
            }
        }
        Host.Shutdown();
    }

    /// <summary>Runs one player action; false when it could not be done.</summary>
    public static bool Command(string verb, string arg)
    {
        switch (verb)
        {
            case "tap":
                bool tapped = Host.Tap();
                Host.Step();
                return tapped;
            case "click":
                string[] name = arg.Split('.');
                bool clicked = name.Length == 2 && Host.Click(name[0], name[1]);
                Host.Step();
                return clicked;
            case "key":
                if (!Enum.TryParse(arg, out KeyCode key))
                {
                    return false;
                }
                Host.Press(key);
                Host.Step();
                return true;
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    return false;
                }
                Host.Run(seconds);
                return true;
            case "show":
                foreach (string text in Host.Texts())
                {
                    Console.WriteLine("  " + text);
                }
                return true;
        }
        return false;
    }
}
