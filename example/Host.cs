using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds a scene, runs a frame for each typed command with that command's
/// input, and tells what the screen shows.
/// </summary>
public static class Host
{
    static readonly List<string> pressedButtons = new List<string>();

    public static float FrameTime
    {
        get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); }
    }

    /// <summary>
    /// Builds the scene and runs its first frame.
    /// </summary>
    public static void Start(string scene)
    {
        Scenes.Register();
        ReleaseButtons();
        Engine.Load(scene);
        Engine.Frame(FrameTime);
    }

    /// <summary>
    /// Runs one command; false once the command is quit.
    /// </summary>
    public static bool Run(string command)
    {
        string level = Application.loadedLevelName;
        bool going = Command(command);
        if (going && level != Application.loadedLevelName)
        {
            // A scene that was just built shows itself once its Start has run.
            Engine.Frame(FrameTime);
        }
        return going;
    }

    static bool Command(string command)
    {
        ReleaseButtons();
        string[] words = command.Trim().Split(new[] { ' ' }, 2);
        string rest = words.Length > 1 ? words[1] : string.Empty;
        KeyCode key;
        switch (words[0])
        {
            case "quit":
                return false;
            case "wait":
                double seconds = double.Parse(rest);
                for (double time = 0; time + 1e-4 < seconds; time += FrameTime)
                {
                    Engine.Frame(FrameTime);
                }
                return true;
            case "ouya":
                OuyaSDK.PressButton(OuyaSDK.OuyaPlayer.player1, rest, true);
                pressedButtons.Add(rest);
                break;
            case "rightclick":
                Input.MouseButtonsDown.Add(1);
                break;
            case "scroll":
                Input.Axes["Mouse ScrollWheel"] = float.Parse(rest);
                break;
            case "click":
                GameObject target = Find(rest);
                if (target)
                {
                    Engine.Frame(FrameTime, () => Click(target));
                }
                return true;
            case "hit":
                string[] names = rest.Split(' ');
                GameObject box = Find(names[0]), other = Find(names[names.Length - 1]);
                if (box && other)
                {
                    Engine.Frame(FrameTime, () => box.SendMessage("OnCollisionEnter", new Collision { gameObject = other }));
                }
                return true;
            default:
                if (Enum.TryParse(words[0], out key))
                {
                    Input.KeysDown.Add(key);
                }
                else if (words[0].Length > 0)
                {
                    Console.WriteLine("Unknown command: " + command);
                }
                break;
        }
        Engine.Frame(FrameTime);
        return true;
    }

    static void ReleaseButtons()
    {
        pressedButtons.ForEach(button => OuyaSDK.PressButton(OuyaSDK.OuyaPlayer.player1, button, false));
        pressedButtons.Clear();
    }

    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (!found)
        {
            Console.WriteLine("Nothing active is named " + name);
        }
        return found;
    }

    /// <summary>
    /// What NGUI and the mouse send to an object that is clicked.
    /// </summary>
    static void Click(GameObject target)
    {
        target.SendMessage("OnMouseOver");
        target.SendMessage("OnPress", true);
        target.SendMessage("OnPress", false);
        target.SendMessage("OnClick");
        target.SendMessage("OnMouseDown");
    }

    /// <summary>
    /// The text of each active label, the value of each active slider and the name of each shown
    /// sprite, by object name; in the game scene the board, a row per X, and the bases.
    /// </summary>
    public static string Screen()
    {
        var screen = new StringBuilder("== " + Application.loadedLevelName + " ==\n");
        foreach (GameObject o in Engine.SceneObjects.Where(o => o.active))
        {
            foreach (Behaviour part in o.GetComponents<Behaviour>().Where(p => p.enabled))
            {
                if (part is UILabel && ((UILabel)part).text.Length > 0)
                    screen.AppendFormat("{0}: {1}\n", o.name, ((UILabel)part).text.Replace(Environment.NewLine, " / "));
                if (part is UISlider)
                    screen.AppendFormat("{0}: {1:0.00}\n", o.name, ((UISlider)part).sliderValue);
                if (part is UISprite && ((UISprite)part).spriteName.Length > 0)
                    screen.AppendFormat("{0}: [{1}]\n", o.name, ((UISprite)part).spriteName);
            }
        }

        GameBoard board = GameBoard.Instance;
        if (board && board.Tiles != null)
        {
            for (int x = 0; x < board.Tiles.GetLength(0); x++)
            {
                var row = new StringBuilder("x" + x + " ");
                for (int y = 0; y < board.Tiles.GetLength(1); y++)
                {
                    Tile tile = board.Tiles[x, y];
                    string piece = tile.Fighter ? " " + tile.Fighter.Type.ToString()[0] + tile.Fighter.Type.ToString().Last() + " " + tile.Fighter.Health : " .";
                    bool cursor = NextFighterCursor.HoveringTile == tile;
                    row.Append(((cursor ? "[" : " ") + (tile.Owner == Players.Left ? "L" : "R") + piece + (cursor ? "]" : " ")).PadRight(10));
                }
                screen.Append(row.ToString().TrimEnd() + "\n");
            }
            screen.Append(board.mainCamera.enabled ? "main camera at " + board.mainCamera.transform.position + "\n" : "bench camera\n");
            if (board.BaseWhite != null)
                screen.AppendFormat("left base {0}/{1}, right base {2}/{3}\n", board.BaseWhite.Health, board.BaseWhite.HealthMax, board.BaseBlack.Health, board.BaseBlack.HealthMax);
        }
        return screen.ToString();
    }
}
