/*
 * Makes a sprite pulse with a white glow by layering a copy drawn with the GUI text shader over
 * it; only that copy runs the alpha cycle.
 */
using UnityEngine;

public class Blink : MonoBehaviour
{
    int alphaDirection = 1; 
    float maxAlphaValue = 0.33f;

    bool isWhiteVersion;
    void Start()
    {
        isWhiteVersion = this.GetComponent<SpriteRenderer>().material.shader == Shader.Find("GUI/Text Shader");
        // The clone carries this component too; its own Start sees the shader and skips this
        // block, so cloning happens once.
        if(!isWhiteVersion) {
            Vector3 whitePos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 0.01f);
            GameObject whiteVersion = GameObject.Instantiate(this.gameObject, whitePos, this.transform.rotation);
            whiteVersion.GetComponent<SpriteRenderer>().material.shader = Shader.Find("GUI/Text Shader");
            whiteVersion.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
    }

      void FixedUpdate() {
        if(isWhiteVersion) UpdateAlpha();
    }

    void UpdateAlpha() {
        float currentAlpha = this.GetComponent<SpriteRenderer>().color.a;
        // Alpha climbs by 0.01 per physics step from 0 until it passes 0.33, then falls until it
        // dips below 0, and repeats.
        if( currentAlpha > maxAlphaValue || currentAlpha < 0) alphaDirection *= -1;
        this.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, currentAlpha + 0.01f*alphaDirection);
    }
}
