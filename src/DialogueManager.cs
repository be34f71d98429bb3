using System;
using UnityEngine;

/// <summary>
/// A dialogue spot: validate inside its trigger shows the dialogue named dialogueName, and
/// completedDialogueCallback, when one is set, runs once its last line is done.
/// </summary>
public class DialogueManager : MonoBehaviour
{
    public string dialogueName;
    public Action completedDialogueCallback;

    private bool canDisplay = false;

    void Update()
    {
        if (this.canDisplay && Input.GetKeyDown(Controls.validate))
        {
            DialogueDisplayer.DisplayDialogue(this.dialogueName, this.completedDialogueCallback);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (Utils.IsPlayer(collision)) this.canDisplay = true;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (Utils.IsPlayer(collision)) this.canDisplay = false;
    }
}
