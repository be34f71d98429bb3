/*
 * Lets the player pick up an object by pressing validate while inside its trigger, adding an Item
 * with the object's name to ItemsManager.items. A static list of picked names outlives scene
 * loads, so Start hides objects already taken; objects sharing a name share that state.
 */
using System.Collections.Generic;
using UnityEngine;

public class Collectable: MonoBehaviour
{
    private static List<string> collectedNames = new List<string>();

    private bool canCollect = false;

    void Start() {
        if(collectedNames.Contains(this.gameObject.name)) this.gameObject.SetActive(false);
    }
    void Update()
    {
        if(this.canCollect) {
            if(Input.GetKeyDown(Controls.validate)) {
                this.Loot();
            }
        }
    }

    private void Loot() {
        this.gameObject.SetActive(false);
        collectedNames.Add(this.gameObject.name);
        ItemsManager.items.Add(new Item(this.gameObject.name));
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if(Utils.IsPlayer(collision)) {
            this.canCollect = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision) {
        if(Utils.IsPlayer(collision)) {
            this.canCollect = false;
        }
    }
}
