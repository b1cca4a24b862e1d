/*
 * The start: does the Unity player's part for the game's scripts. It builds the scene named on
 * the command line (default "Menu"), then reads one command a line from standard input; each
 * command but `show` and `wait` runs one frame:
 *   mouse X Y | down B | up B | key NAME | unkey NAME | scroll D | click NAME | select NAME I
 *   wait N (N frames) | show (prints the screen as text)
 * It ends when the game quits or the input ends.
 */
using System;
using System.Globalization;
using System.Linq;
using FMODUnity;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Player.Load(args.Length > 0 ? args[0] : "Menu");
string line;
while (!Player.Quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    int frames = 1;
    switch (words.FirstOrDefault())
    {
        case "mouse": Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0); break;
        case "down": Input.SetMouseButton(int.Parse(words[1]), true); break;
        case "up": Input.SetMouseButton(int.Parse(words[1]), false); break;
        case "key": Input.keys.Add(words[1]); break;
        case "unkey": Input.keys.Remove(words[1]); break;
        case "scroll": Input.scroll = Number(words[1]); break;
        case "click": GameObject.Find(words[1])?.SendMessage("OnClick"); break;
        case "select": GameObject.Find(words[1])?.GetComponent<Dropdown>()?.value = int.Parse(words[2]); break;
        case "wait": frames = int.Parse(words[1]); break;
        case "show": Show(); frames = 0; break;
        case null: frames = 0; break;
        default: Console.WriteLine("unknown command: " + line); frames = 0; break;
    }
    for (int i = 0; i < frames && !Player.Quit; i++)
        Player.Frame();
}

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

// The screen as text: each active object, where it is and what it shows, and the sounds playing.
static void Show()
{
    Console.WriteLine("scene " + Player.SceneName);
    foreach (var gameObject in Player.Active())
    {
        var text = gameObject.name + " " + gameObject.transform.position;
        var screen = Camera.main ? Camera.main.WorldToScreenPoint(gameObject.transform.position) : default;
        if (screen.z > 0 && screen.x >= 0 && screen.x <= 1920 && screen.y >= 0 && screen.y <= 1080)
            text += FormattableString.Invariant($" screen {screen.x:0} {screen.y:0}");
        if (gameObject.GetComponent<Image>() is Image image)
            text += FormattableString.Invariant($" fill {image.fillAmount:0.###}");
        if (gameObject.GetComponent<Text>() is Text label)
            text += " text \"" + label.text + "\"";
        if (gameObject.GetComponent<Dropdown>() is Dropdown dropdown)
            text += " options [" + string.Join(", ", dropdown.options.Select(o => o.text)) + "] value " + dropdown.value + " \"" + dropdown.caption + "\"";
        Console.WriteLine(text);
    }
    foreach (var sound in RuntimeManager.Instances.Where(s => s.playing))
        Console.WriteLine("playing " + sound.path + string.Concat(sound.parameters.Select(p => FormattableString.Invariant($" {p.Key}={p.Value:0.###}"))));
}
