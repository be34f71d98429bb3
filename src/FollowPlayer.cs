/*
 * Keeps an orthographic camera centred on the player, ten units back, and lets the mouse wheel
 * zoom within limits.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    private GameObject player;
    /// <summary>
    /// Static, so the zoom carries over to the next scene's camera, which applies it in Start.
    /// </summary>
    private static float currentZoom = 1.2f;
    private int scrollSpeed = 1;
    private float minZoom = 0.8f;
    private float maxZoom = 2.0f;


    // Start is called before the first frame update
    void Start()
    {
        player = Utils.FindPlayerInScene();
        this.GetComponent<Camera>().orthographicSize = currentZoom;
    }

    
    void Update()
    {
        this.transform.position = player.transform.position + new Vector3(0, 0, -10);
        HandleZoom();
    }

    
    private void HandleZoom() {
        // Scrolling forward shrinks the view: size 1.2 with a wheel delta of 0.1 becomes 1.1, then
        // is clamped to 0.8 to 2.0.
        this.GetComponent<Camera>().orthographicSize -= Input.GetAxis("Mouse ScrollWheel") * scrollSpeed;
        this.GetComponent<Camera>().orthographicSize = Mathf.Clamp(this.GetComponent<Camera>().orthographicSize, minZoom, maxZoom);
        // Update current zoom value after this update
        currentZoom = this.GetComponent<Camera>().orthographicSize;
    }

}
