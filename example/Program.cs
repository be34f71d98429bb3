// The start: does the engine's part. It loads Cave, then reads commands from standard input, one
// a line, and prints what the screen shows after each:
//   KEY [N]    holds that key (UpArrow, DownArrow, LeftArrow, RightArrow, Space, Return, X) for N frames
//   wait N     runs N frames
//   scroll V   scrolls the mouse wheel by V for one frame
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static int loadFrame = -1;

    static Program()
    {
        Scenes.Register();
        SceneManager.sceneLoaded += (scene, mode) => loadFrame = Time.frameCount;
    }

    public static void Main()
    {
        Start("Cave");
        Console.WriteLine(Screen());
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Execute(line) ?? Screen());
    }

    public static void Start(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
        Settle(1);
    }

    /// <summary>
    /// Runs one command; gives a report when its key is unknown, and runs nothing then.
    /// </summary>
    public static string Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return null;
        int count = words.Length > 1 && int.TryParse(words[1], out int n) ? n : 1;
        if (words[0] == "wait") Settle(count);
        else if (words[0] == "scroll")
        {
            Input.SetAxis("Mouse ScrollWheel", float.Parse(words[1], CultureInfo.InvariantCulture));
            Settle(1);
        }
        else if (Enum.TryParse(words[0], out KeyCode key) && Enum.IsDefined(key))
        {
            Input.SetKey(key, true);
            for (int i = 0; i < count; i++) Engine.Step();
            Input.SetKey(key, false);
            Settle(0);
        }
        else return "Unknown key: " + words[0];
        return null;
    }

    // Runs the frames, then one more where the last of them loaded a scene, so that it has started.
    static void Settle(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Step();
        if (loadFrame == Time.frameCount) Engine.Step();
    }

    public static string Screen()
    {
        var screen = new StringBuilder("== " + SceneManager.GetActiveScene().name);
        Movements player = UnityEngine.Object.FindObjectOfType<Movements>();
        if (player != null)
            screen.Append($" | player ({player.transform.position.x:0.00}, {player.transform.position.y:0.00}) facing {Movements.GetCurrentDirection()}");
        if (Camera.main != null) screen.Append($" | zoom {Camera.main.orthographicSize:0.00}");
        screen.Append(" | items: " + string.Join(", ", ItemsManager.items.Select(item => item.name)));
        FightManager fight = UnityEngine.Object.FindObjectOfType<FightManager>();
        if (fight != null)
            foreach (Fighter fighter in fight.players.Concat<Fighter>(FightManager.foes))
                screen.Append($" | {fighter.name} {fighter.hp}/{fighter.maxHp} ["
                    + string.Join(" ", fighter.statusIconManager.iconsSlots.Where(slot => slot.sprite != null).Select(slot => slot.sprite.name)) + "]");

        GameObject menuObject = InGameMenuManager.inGameMenu;
        InGameMenuManager menu = menuObject != null ? menuObject.GetComponent<InGameMenuManager>() : null;
        bool menuHidden = menu != null && !menuObject.activeSelf;
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            if (text.text != "" && !(menuHidden && (menu.menuButtons.Contains(text.gameObject) || menu.xForMenuText == text.gameObject)))
                screen.Append("\n  " + (text.fontStyle == FontStyle.Italic ? "*" + text.text + "*" : text.text));
        if (menu != null && !menuHidden && menu.menuButtons[0].activeSelf)
            screen.Append("\n  lit: " + menu.menuButtons[menu.selectedOverlays.FindIndex(overlay => overlay.activeSelf)].name);
        return screen.ToString();
    }
}
