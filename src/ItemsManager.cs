using System.Collections.Generic;
using UnityEngine;

public class ItemsManager:MonoBehaviour
{
    public static List<Item> items = new List<Item>();

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Linear, case-sensitive match on name; true if any item matches.
    /// </summary>
    public static bool HasItem(string itemName) {
        foreach(Item item in ItemsManager.items) {
            if(item.name == itemName) return true;
        }
        return false;
    }

}
