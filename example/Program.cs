// The host's part, in place of Unity.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Label, the panel that must be active for the button to work, and its handler; each scene
    /// builder replaces the whole list.
    /// </summary>
    static List<(string label, GameObject panel, Action click)> buttons;

    public static void Main()
    {
        Start();
        string line;
        // One command per input line, answered with the screen text, until input ends or
        // Engine.quit is set.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line));
    }

    public static void Start()
    {
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["GamePlayScene"] = GamePlay;
        SceneManager.LoadScene("Menu");
    }

    public static string Run(string line)
    {
        // Commands are tried in order: a ContextMenu item of an active LogicScript, then a button
        // on an active panel, then keys and a frame count.
        var logic = GameObject.FindGameObjectWithTag("Score")?.GetComponent<LogicScript>();
        var item = logic?.GetType().GetMethods().FirstOrDefault(m => m.GetCustomAttribute<ContextMenu>()?.menuItem == line);
        // With no match, FirstOrDefault gives a default tuple whose click is null, so the line
        // falls through to key parsing.
        var button = buttons.FirstOrDefault(b => b.label == line && b.panel.activeSelf);
        if (item != null)
            item.Invoke(logic, null);
        else if (button.click != null)
            button.click();
        else
        {
            var keys = new List<KeyCode>();
            int frames = 1;
            // Words are KeyCode names or xN, as "W x30" for W held 30 frames; an empty line runs
            // one frame, and any other word rejects the line before any frame runs.
            foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                if (Enum.TryParse(word, out KeyCode key))
                    keys.Add(key);
                else if (!(word[0] == 'x' && int.TryParse(word[1..], out frames)))
                    return line + " is not on screen";
            }
            // Keys count as newly down only on the first frame, so GetKeyDown sees the Escape in
            // "Escape x2" once.
            for (int i = 0; i < frames; i++)
                Engine.Step(keys, i == 0);
        }
        // Active objects in creation order: name, position, velocity for a Rigidbody2D, quoted
        // text for a Text, then the time scale.
        return string.Join(" | ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name + " " + (Vector2)o.transform.position
            + (o.GetComponent<Rigidbody2D>() is Rigidbody2D body ? " v" + body.linearVelocity : "")
            + (o.GetComponent<Text>() is Text text ? " \"" + text.text + "\"" : ""))) + " | time " + Time.timeScale;
    }

    static void Menu()
    {
        var menu = Make("Menu").AddComponent<SceneManagerScript>();
        buttons = new() { ("Play", menu.gameObject, menu.loadGamePlayScene), ("Quit", menu.gameObject, menu.quitGame) };
    }

    static void GamePlay()
    {
        Make("RedStick", -8, 0, 0.3f, 2, "Stick").AddComponent<RedStickScript>();
        Make("BlueStick", 8, 0, 0.3f, 2, "Stick").AddComponent<BlueStickScript>();
        foreach (var side in new[] { -1, 1 })
        {
            Make("Wall", 0, side * 5, 20, 1);
            Make("Goal", side * 10, 0, 1, 10, trigger: true).AddComponent<ScoreTrigger>();
        }
        var ball = Make("Ball", 0, 0, 0.3f, 0.3f, "Ball");
        // Kept out of Engine.objects, this ball never updates, collides or is found by tag;
        // BallSpawnScript holds it in its ball field.
        Engine.objects.Remove(ball);
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<BallScript>();
        ball.AddComponent<CustomBounce>();
        Make("BallSpawner", tag: "BallSpawner").AddComponent<BallSpawnScript>().ball = ball;
        var logic = Make("Score", 0, 4, tag: "Score").AddComponent<LogicScript>();
        logic.scoreText = logic.gameObject.AddComponent<Text>();
        logic.scoreText.text = "0 - 0";
        var victory = logic.victoryPanel = Make("VictoryPanel");
        logic.playerWinText = victory.AddComponent<Text>();
        var pause = Make("Pause").AddComponent<PauseScript>();
        var paused = pause.pauseMenuPanel = Make("PausePanel");
        victory.SetActive(false);
        paused.SetActive(false);
        // Restart and Exit sit on both panels; Run takes the first one whose panel is active.
        buttons = new()
        {
            ("Resume", paused, pause.ResumeGame), ("Restart", paused, pause.RestartGame), ("Exit", paused, pause.ExitGame),
            ("Restart", victory, pause.RestartGame), ("Exit", victory, pause.ExitGame)
        };
    }

    static GameObject Make(string name, float x = 0, float y = 0, float width = 0, float height = 0, string tag = null, bool trigger = false)
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, y);
        // Only sized objects get a collider, whose size is the full width and height around the
        // position.
        if (width > 0)
        {
            var collider = obj.AddComponent<Collider2D>();
            collider.bounds.size = new Vector2(width, height);
            collider.isTrigger = trigger;
        }
        return obj;
    }
}
