using UnityEngine;

public class ForegroundManager : MonoBehaviour
{
    Transform playerTransform;
    public float yForeGroundLowerBound;

    // Start is called before the first frame update
    void Start()
    {
        this.playerTransform = Utils.FindPlayerInScene().transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Below yForeGroundLowerBound the object moves to z 1, farther from the camera; otherwise
        // it moves to z -1, nearer to it.
        if(this.playerTransform.position.y < yForeGroundLowerBound) {
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 1);
        }
        else this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, -1);
    }
}
