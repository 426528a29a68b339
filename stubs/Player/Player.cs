// Stand-in for the Unity player: loads the game's one scene, runs its frames, and takes typed
// lines in place of the gamepad, the mouse and the screen.
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

public static class Player
{

    /// <summary>
    /// Frames run after each typed line: enough for the placeholder sounds and a computer turn.
    /// </summary>
    public const int FramesPerLine = 300;


    public static void Main()
    {
        LoadScene();
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            Type(line);
        }
    }

    public static void LoadScene()
    {
        PlayerLoop.Clear();

        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.transform.position = new Vector3(7, 5, -10);
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraMovement>();
        mainCamera.AddComponent<PerfectPixelWithZoom>();

        GameObject gameManager = new GameObject("GameManager");
        gameManager.AddComponent<AudioSource>();
        gameManager.AddComponent<MusicManager>();
        gameManager.AddComponent<GameManager>();
        gameManager.AddComponent<ControllerControls>();

        GameObject mainMenu = new GameObject("MainMenu");
        mainMenu.AddComponent<MainMenu>();
        mainMenu.AddComponent<Text>().text = "Main menu: StartGame to start a battle";

        GameObject combatUI = new GameObject("CombatUI");
        GameObject unitDetails = new GameObject("UnitDetails");
        unitDetails.transform.SetParent(combatUI.transform);
        unitDetails.AddComponent<Text>();
        combatUI.AddComponent<Combat>();

        PlayerLoop.Frame();
    }

    /// <summary>
    /// An action's name with its value, if any; release NAME; mouse X Y; wait N; or screen.
    /// </summary>
    public static void Type(string line)
    {
        string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault();
        int frames = FramesPerLine;
        try
        {
            float[] numbers = command == "release" ? null : words.Skip(1).Select(word => float.Parse(word, CultureInfo.InvariantCulture)).ToArray();
            switch (command)
            {
                case null:
                    break;
                case "release":
                    InputAction.Cancel(words[1]);
                    break;
                case "mouse":
                    Mouse.current.position.value = new Vector2(numbers[0], numbers[1]);
                    break;
                case "wait":
                    frames = (int)numbers[0];
                    break;
                case "screen":
                    System.Console.Write(Screen());
                    break;
                default:
                    InputAction.Perform(command, numbers.Length == 2 ? new Vector2(numbers[0], numbers[1]) : numbers.Length == 1 ? numbers[0] : null);
                    break;
            }
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine(e.Message);
        }

        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.Frame();
        }
    }

    /// <summary>
    /// What the camera sees, a character a whole world position: the first letter of the last
    /// sprite drawn there, or # where it is tinted; then the active UI texts.
    /// </summary>
    public static string Screen()
    {
        Vector3 center = Camera.main.transform.position;
        float halfHeight = Camera.main.orthographicSize;
        float halfWidth = halfHeight * UnityEngine.Screen.width / UnityEngine.Screen.height;
        StringBuilder view = new StringBuilder(System.FormattableString.Invariant($"Camera at ({center.x}, {center.y}, {center.z}), size {halfHeight}\n"));

        // Sprites at or behind the camera's plane are not drawn.
        SpriteRenderer[] sprites = Object.FindObjectsOfType<SpriteRenderer>().Where(sprite => sprite.sprite != null && sprite.transform.position.z > center.z).ToArray();
        for (int y = (int)System.MathF.Floor(center.y + halfHeight); y >= center.y - halfHeight; y--)
        {
            for (int x = (int)System.MathF.Ceiling(center.x - halfWidth); x <= center.x + halfWidth; x++)
            {
                SpriteRenderer drawn = sprites.LastOrDefault(sprite => System.MathF.Round(sprite.transform.position.x) == x && System.MathF.Round(sprite.transform.position.y) == y);
                view.Append(drawn == null ? ' ' : drawn.color != Color.white ? '#' : drawn.sprite.name[0]);
            }
            view.Append('\n');
        }

        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            view.AppendLine(text.text);
        }
        return view.ToString();
    }

}
