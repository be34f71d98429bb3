// The host's part: builds each scene's objects from the game's components when the scene loads,
// as the game's scenes hold them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Runs on every scene load, after the engine has cleared the previous scene's objects, so
        // what Build makes is the whole scene. Awake runs as each component is added, and Start
        // only in the next frame.
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
    }

    static void Build(string sceneName)
    {
        // A scene name with no case here builds nothing, so that scene loads empty.
        switch (sceneName)
        {
            case "Cave": Cave(); break;
            case "RichNeighbourhood": RichNeighbourhood(); break;
            case "AngryKidRoom": AngryKidRoom(); break;
            case "Fight": Fight(); break;
            case "Market": Walking(true, new Vector3(0, 0, 0), new Vector3(1, 0, 0)); break;
        }
    }

    static void Cave()
    {
        // Floor and Ledge are solid boxes on layer 7, while the player built in Walking is on
        // layer 6.
        Box("Floor", 0, -1, 20, 1, false).layer = 7;
        Box("Ledge", 4, 0.5f, 4, 0.4f, false).layer = 7;
        // The ladder's box spans x 1.5 to 1.9 and y -1.0 to 1.2. That reaches from below the
        // floor's top at -0.5 to above the ledge's top at 0.7, just left of the ledge's edge at x
        // 2.
        Box("Ladder", 1.7f, 0.1f, 0.4f, 2.2f, true).AddComponent<Ladder>();
        // The object name LadderRung is the same string the Window door in RichNeighbourhood gives
        // as openIfItem.
        Box("LadderRung", 5, 1, 0.3f, 0.3f, true).AddComponent<Collectable>();
        Box("Heap", -3, -0.2f, 1, 0.8f, true).AddComponent<DialogueManager>().dialogueName = "Heap";
        // Spawn index 0; in RichNeighbourhood the object named Spawn 0 stands at the origin.
        Door(Box("Out Cave", -6, -0.2f, 1, 0.8f, true), "RichNeighbourhood", 0, Movements.Direction.DOWN).changeSceneOnValidate = true;
        GameObject foreground = new GameObject("Foreground");
        foreground.transform.position = new Vector3(4, 0.3f, 0);
        foreground.AddComponent<ForegroundManager>().yForeGroundLowerBound = 0.5f;
        GameObject fade = new GameObject("Fade");
        fade.AddComponent<Image>();
        fade.AddComponent<FadeOut>().fadeSpeed = 1;
        GameObject insects = new GameObject("Hoplia Coeruleas");
        insects.transform.position = new Vector3(-1, 0, 0);
        insects.AddComponent<SpriteRenderer>();
        insects.AddComponent<Blink>();
        GameObject sign = new GameObject("Sign");
        sign.AddComponent<SpriteRenderer>();
        SpriteTranslator translator = sign.AddComponent<SpriteTranslator>();
        translator.englishSprite = new Sprite { name = "Sign EN" };
        translator.frenchSprite = new Sprite { name = "Sign FR" };
        // Spawns at y -0.18 put the bottom of the player's 0.64-high box at -0.18 - 0.32 = -0.5,
        // the top of the floor box.
        Walking(false, new Vector3(-5, -0.18f, 0), new Vector3(0, -0.18f, 0));
    }

    static void RichNeighbourhood()
    {
        // Unlike the two doors below, this one leaves changeSceneOnValidate and openIfItem unset.
        Door(Box("To Cave", 0, -1.5f, 1, 0.3f, true), "Cave", 0, Movements.Direction.RIGHT);
        Door(Box("Out EnragedKidHouse", 3, 1, 0.6f, 0.4f, true), "AngryKidRoom", 1, Movements.Direction.RIGHT).changeSceneOnValidate = true;
        GameObject window = Box("Window", -3, 1, 0.6f, 0.4f, true);
        window.AddComponent<DialogueManager>().dialogueName = "AngryKidWindow";
        // The window carries both a dialogue and a door, which leads to spawn 0, placed by
        // AngryKidRoom at (-2, -0.18).
        Door(window, "AngryKidRoom", 0, Movements.Direction.RIGHT).openIfItem = "LadderRung";
        // Top-down, so no floor is built. Spawn 0 at the origin keeps the player's box (y -0.32 to
        // 0.32) clear of the To Cave trigger (y -1.65 to -1.35).
        Walking(true, new Vector3(0, 0, 0), new Vector3(3, 0.4f, 0));
    }

    static void AngryKidRoom()
    {
        Box("Floor", 0, -1, 20, 1, false).layer = 7;
        // This fight spot names one foe, the same name as its object.
        Box("Angry kid", 2, -0.2f, 1, 0.8f, true).AddComponent<StartFight>().foesNames.Add("Angry kid");
        SceneChanger door = Door(Box("Out AngryKidRoom", -5.5f, -0.2f, 1, 0.8f, true), "RichNeighbourhood", 1, Movements.Direction.DOWN);
        door.changeSceneOnValidate = true;
        // This is the scene name, " - " and the object name of the door built in
        // RichNeighbourhood.
        door.unlockDoor = "RichNeighbourhood - Out EnragedKidHouse";
        Walking(false, new Vector3(-2, -0.18f, 0), new Vector3(-4, -0.18f, 0));
    }

    static void Fight()
    {
        // With no Walking pieces, the Fight scene has no player, camera, menu or dialogue box.
        // FightManager.foes must already hold the foes when this runs.
        FightManager fight = new GameObject("FightManager").AddComponent<FightManager>();
        fight.messageText = new GameObject("Message").AddComponent<Text>();
        fight.actionsText = new GameObject("Actions").AddComponent<Text>();
        // Icons are added in the order of players and then foes, which FightManager.Start pairs by
        // index. fight.players already holds its two members from its initializer.
        foreach (Player player in fight.players) fight.playersStatusIcons.Add(StatusIcons(player.name));
        foreach (Foe foe in FightManager.foes) fight.foesStatusIcons.Add(StatusIcons(foe.name));
    }

    static StatusIconManager StatusIcons(string fighterName)
    {
        StatusIconManager icons = new GameObject(fighterName + " status icons").AddComponent<StatusIconManager>();
        // Each fighter gets two slots, and Program.Screen lists the sprites of those that have
        // one.
        for (int i = 0; i < 2; i++) icons.iconsSlots.Add(new GameObject(fighterName + " icon " + i).AddComponent<SpriteRenderer>());
        return icons;
    }

    /// <summary>
    /// The pieces that every walking scene shares: the player, its spawn points, the camera, the
    /// in-game menu and the dialogue box.
    /// </summary>
    static void Walking(bool isTopDownView, Vector3 spawn0, Vector3 spawn1)
    {
        GameObject player = Box("Player", spawn0.x, spawn0.y, 0.3f, 0.64f, false);
        player.layer = 6;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>().controller = PickClip;
        player.AddComponent<Movements>().isTopDownView = isTopDownView;
        new GameObject("Spawn 0").transform.position = spawn0;
        new GameObject("Spawn 1").transform.position = spawn1;
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<FollowPlayer>();

        // Buttons and their lit overlays are added in the same order, so index i of each list is
        // one entry. Screen finds the lit overlay's index to name the button. All of them start
        // inactive.
        InGameMenuManager menu = new GameObject("InGameMenu").AddComponent<InGameMenuManager>();
        foreach (string entry in new[] { "Save", "Load" })
        {
            GameObject button = new GameObject(entry);
            button.AddComponent<Text>().text = entry;
            button.SetActive(false);
            menu.menuButtons.Add(button);
            GameObject overlay = new GameObject(entry + " lit");
            overlay.SetActive(false);
            menu.selectedOverlays.Add(overlay);
        }
        menu.xForMenuText = new GameObject("X for menu");
        menu.xForMenuText.AddComponent<Text>().text = "X for menu";

        // The box carries its two texts, which hide with it.
        DialogueDisplayer dialogues = new GameObject("DialogueDisplayer").AddComponent<DialogueDisplayer>();
        dialogues.dialogueBox = new GameObject("DialogueBox");
        dialogues.nameText = dialogues.dialogueBox.AddComponent<Text>();
        dialogues.dialogueText = dialogues.dialogueBox.AddComponent<Text>();
        // Starting inactive makes DialogueDisplayer.Update ignore validate until DisplayDialogue
        // shows the box. It also keeps both texts out of Screen, which finds only active objects.
        dialogues.dialogueBox.SetActive(false);
    }

    // The player's animator controller: picks the clip from isWalking, isFront and isBack.
    static string PickClip(Animator animator)
    {
        // isBack wins over isFront. For example, isBack with isWalking gives "back walk", and no
        // flag set gives "idle side".
        string view = animator.GetBool("isBack") ? "back" : animator.GetBool("isFront") ? "front" : "side";
        return animator.GetBool("isWalking") ? view + " walk" : "idle " + view;
    }

    static GameObject Box(string name, float x, float y, float width, float height, bool isTrigger)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        BoxCollider2D box = gameObject.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = isTrigger;
        return gameObject;
    }

    static SceneChanger Door(GameObject gameObject, string sceneToGoTo, int spawn, Movements.Direction startingDirection)
    {
        SceneChanger door = gameObject.AddComponent<SceneChanger>();
        door.sceneToGoTo = sceneToGoTo;
        door.spawn = spawn;
        door.startingDirection = startingDirection;
        return door;
    }
}
