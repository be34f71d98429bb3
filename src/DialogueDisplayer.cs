using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene's dialogue box: shows a dialogue one line at a time, validate going to the next.
/// While it shows, the player cannot move and the in-game menu is hidden.
/// </summary>
public class DialogueDisplayer : MonoBehaviour
{
    public GameObject dialogueBox;
    public Text nameText;
    public Text dialogueText;

    private static DialogueDisplayer instance;
    private Queue<Dialogues.DialogueLine> dialogueQueue = new Queue<Dialogues.DialogueLine>();
    private Action completedDialogueCallback;
    /// <summary>
    /// Frame of the last line change, so that one validate press opens, moves on or closes a
    /// dialogue only once.
    /// </summary>
    private int lastChangeFrame = -1;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (this.dialogueBox.activeSelf && Input.GetKeyDown(Controls.validate) && Time.frameCount != this.lastChangeFrame)
        {
            this.DisplayNextLine();
        }
    }

    public static void DisplayDialogue(string dialogueName, Action completedDialogueCallback = null)
    {
        if (instance.dialogueBox.activeSelf || Time.frameCount == instance.lastChangeFrame) return;
        Dialogues.GetDialogue(dialogueName, ref instance.dialogueQueue);
        instance.completedDialogueCallback = completedDialogueCallback;
        instance.dialogueBox.SetActive(true);
        Movements.canMove = false;
        InGameMenuManager.hideMenu(true);
        instance.DisplayNextLine();
    }

    private void DisplayNextLine()
    {
        this.lastChangeFrame = Time.frameCount;
        if (this.dialogueQueue.Count == 0)
        {
            this.dialogueBox.SetActive(false);
            Movements.canMove = true;
            InGameMenuManager.hideMenu(false);
            if (this.completedDialogueCallback != null) this.completedDialogueCallback();
            return;
        }
        Dialogues.DialogueLine line = this.dialogueQueue.Dequeue();
        this.nameText.text = line.name;
        this.dialogueText.text = Translate.translate(line.text);
        this.dialogueText.fontStyle = line.isItalic ? FontStyle.Italic : FontStyle.Normal;
    }
}
