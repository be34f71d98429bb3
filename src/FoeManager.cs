/*
 * Static registry mapping a foe name to the single Foe instance that fights use.
 */
using System.Collections.Generic;
using UnityEngine;

public class FoeManager:MonoBehaviour
{
    public static Dictionary<string, Foe> foes = new Dictionary<string, Foe> {
        {"Angry kid", new AngryKid()}
    };

}
