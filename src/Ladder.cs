using UnityEngine;

/// <summary>
/// Marker component: Movements checks for it to detect ladder triggers.
/// </summary>
public class Ladder : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
