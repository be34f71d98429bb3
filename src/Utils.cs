using UnityEngine;

public class Utils : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public static bool IsPlayer(Collider2D collision){
        // Player is recognised only by layer 6, so the player object must stay on that layer.
        return collision.gameObject.layer == 6;
    }

    public static bool IsPlayer(Collision2D collision){
        return collision.gameObject.layer == 6;
    }

    public static GameObject FindPlayerInScene(){
        // Throws if no Movements object exists.
        return GameObject.FindObjectOfType<Movements>().gameObject;
    }
}
