/*
 * Moves the player between scenes through door triggers, passing spawn point, facing direction and
 * climb ability to Movements via its static fields after LoadScene, which takes effect on a later
 * frame. A door opens on contact, on the validate key, or through an item dialogue, and may be
 * blocked by a static locked list that another door's unlockDoor clears. Fight stores the scene,
 * position and direction so GetBackFromFight can restore them; Fight must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    public string sceneToGoTo;
    public int spawn;
    public Movements.Direction startingDirection;
    public bool canClimb;
    public bool changeSceneOnValidate = false;
    public string unlockDoor = "";
    public string openIfItem;

    /// <summary>
    /// Keys take the form "&lt;active scene name&gt; - &lt;door object name&gt;", as built in
    /// isLocked; being static, unlocks persist across scene loads.
    /// </summary>
    private static List<string> lockedDoors = new List<string>(new string[]{"RichNeighbourhood - Out EnragedKidHouse"});

    private static string fightPreviousScene;
    private static Vector3 fightPreviousPos;
    private static Movements.Direction fightPreviousDirection;

    /// <summary>
    /// Set only while the player is inside this trigger on a validate-type door, and cleared on
    /// exit.
    /// </summary>
    private bool canChangeSceneOnValidate = false;

    // Start is called before the first frame update
    void Start()
    {
        // Without the item the door does nothing, since the trigger also skips it; with the item,
        // finishing the "<item>Open" dialogue calls ChangeScene.
        if (openIfItem != ""){
            if (!ItemsManager.HasItem(openIfItem)){
                return;
            }

            GetComponent<DialogueManager>().dialogueName = openIfItem+"Open";
            GetComponent<DialogueManager>().completedDialogueCallback = ChangeScene;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (canChangeSceneOnValidate && Input.GetKeyDown(Controls.validate)){
            if (isLocked()){
                DialogueDisplayer.DisplayDialogue("Locked");
                return;
            }
            ChangeScene();
        }
        
    }

    private bool isLocked(){
        return lockedDoors.Contains(SceneManager.GetActiveScene().name + " - " + gameObject.name);
    }

    public static void Market(){
        SceneManager.LoadScene("Market");
    }

    private static GameObject findPlayer(){
        var movements = GameObject.FindObjectOfType<Movements>();
        if (movements != null){
            return movements.gameObject;
        }
        return null;
    }

    public static void Fight(){
        fightPreviousScene = SceneManager.GetActiveScene().name;
        // findPlayer returns null without a Movements object, so a player must be present.
        fightPreviousPos = findPlayer().transform.position;
        fightPreviousDirection = Movements.GetCurrentDirection();
        SceneManager.LoadScene("Fight");
    }

    public static void GetBackFromFight(){
        SceneManager.LoadScene(fightPreviousScene);
        Movements.startingPos = fightPreviousPos;
        Movements.startingDirection = fightPreviousDirection;
    }

    public static void Cave(){
        SceneManager.LoadScene("Cave");
    }

    // scene transition
    public void ChangeScene(){
        SceneManager.LoadScene(sceneToGoTo);
        // For example, spawn 2 gives "Spawn 2".
        Movements.startingSpawn = "Spawn "+spawn;
        Movements.startingDirection = startingDirection;
        Movements.setCanClimb(canClimb);

        // List.Remove just returns false for "" or a missing key.
        lockedDoors.Remove(unlockDoor);
    }

    private void OnTriggerEnter2D(Collider2D collision) 
    {
        if (!Utils.IsPlayer(collision)){
            return;
        }

        if (changeSceneOnValidate){
            canChangeSceneOnValidate = true;
            return;
        }

        // Item-gated doors change scene only through the dialogue callback set in Start.
        if (openIfItem != ""){
            return;
        }

        ChangeScene();
    }

    private void OnTriggerExit2D(Collider2D collision) 
    {
        if (Utils.IsPlayer(collision)){
            canChangeSceneOnValidate = false;
        }
    }
}
