using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the engine's part: loads scene 0, runs frames and turns typed commands into the player's
/// input. Its one argument, optional, names the PlayerPrefs file.
/// </summary>
public static class Program
{
    /// <summary>
    /// One frame at 60 per second; wait rounds seconds times 60, so "wait 4.1" runs 246 frames and
    /// "wait 0.005" runs none.
    /// </summary>
    const float Frame = 1f / 60;

    public static void Main(string[] args)
    {
        if (args.Length > 0)
            PlayerPrefs.Open(args[0]);
        Start(0);
        string line;
        // Quit is checked before reading, so a quit set by a script during a frame stops the loop
        // without consuming another line.
        while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
            try
            {
                Do(line);
            }
            catch (FormatException)
            {
                // A bad number in wait or stick makes float.Parse throw FormatException, which
                // gives the same message as an unknown word; other exceptions are not caught here.
                Console.WriteLine("unknown command: " + line);
            }
        // Writes only when Open was given a path; without an argument nothing is saved.
        PlayerPrefs.Save();
        Console.WriteLine("quit");
    }

    /// <summary>Loads the scene of that build index as the player's first.</summary>
    public static void Start(int scene)
    {
        // Quit and timeScale are reset because a previous game may have left them set, for example
        // paused at timeScale 0.
        PlayerLoop.scenes = Scenes.All;
        PlayerLoop.quit = false;
        Time.timeScale = 1;
        PlayerLoop.Load(scene);
    }

    /// <summary>Carries out one command line.</summary>
    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # are skipped, so a command file can carry notes.
        if (words.Length == 0 || words[0].StartsWith("#"))
            return;
        var general = Object.FindObjectOfType<General>();
        // Null outside a level, where no General exists, so ring and hit fall through to the
        // unknown-command message there.
        var drone = general == null ? null : Scenes.Drones(general).FirstOrDefault(d => d.activeSelf);
        switch (words[0])
        {
            case "wait" when words.Length == 2:
                for (int i = (int)Math.Round(Number(words[1]) * 60); i > 0 && !PlayerLoop.quit; i--)
                    PlayerLoop.Frame(Frame);
                break;
            case "tap" when words.Length == 2:
                // GetMethod(string) finds public methods only, so only a public handler makes a
                // script answer; SendMessage then calls that name on every script of its object.
                var script = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(words[1]) != null);
                if (script == null)
                    Console.WriteLine("no button answers " + words[1]);
                else
                    script.gameObject.SendMessage(words[1]);
                break;
            case "stick" when words.Length == 4:
                // The first word after stick is the controller name that GetAxis is asked for;
                // values stay until set again.
                TouchControlsKit.InputManager.axes[(words[1], "Horizontal")] = Number(words[2]);
                TouchControlsKit.InputManager.axes[(words[1], "Vertical")] = Number(words[3]);
                break;
            // A key name that is not in KeyCode fails TryParse and falls to default.
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
                Input.pressed.Add(key);
                break;
            case "ring" when drone != null:
                // Takes the last ring in checkpoints that is active, and hands that ring's
                // Collider to the drone as the trigger argument.
                var ring = general.checkpoints.LastOrDefault(r => r.activeSelf);
                if (ring == null)
                    Console.WriteLine("no ring is shown");
                else
                    drone.SendMessage("OnTriggerEnter", ring.GetComponent<Collider>());
                break;
            case "hit" when words.Length == 2 && drone != null:
                // The constructor puts the new obstacle into the scene's object list, and its tag
                // is the only thing the collision handler gets from the word.
                drone.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("obstacle") { tag = words[1] } });
                break;
            case "show":
                Show(drone);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// Invariant culture makes "0.05" parse the same in every locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Show(GameObject drone)
    {
        Console.WriteLine($"scene {Application.loadedLevel} \"{Application.loadedLevelName}\"");
        foreach (var w in Object.FindObjectsOfType<UIRect>())
            Console.WriteLine($"  {w.gameObject.name}: alpha {w.alpha} enabled {w.enabled}" + (w is UILabel l ? $" text \"{l.text}\"" : "")
                + (w is UISprite s ? $" sprite \"{s.spriteName}\" fill {s.fillAmount}" : ""));
        if (drone != null)
            Console.WriteLine($"  {drone.name} at {drone.transform.position} heading {drone.transform.eulerAngles.y:0.0}"
                + $" tilt {Object.FindObjectsOfType<DroneControl>().First(d => d.dronecopter == drone).transform.eulerAngles}");
        Console.WriteLine("  PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
    }
}
