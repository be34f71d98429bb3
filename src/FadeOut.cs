/*
 * Fades a UI image from fully opaque to invisible, then deactivates its GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class FadeOut : MonoBehaviour
{
    public float fadeSpeed;
    Image image;
    // Start is called before the first frame update
    void Start()
    {
        this.image = this.GetComponent<Image>();
        this.image.color = new Color(this.image.color.r, this.image.color.g, this.image.color.b, 1);
        StartCoroutine("FadeOutCoroutine");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private IEnumerator FadeOutCoroutine() {
        while(this.image.color.a > 0)
        {
            // Each step removes 0.01 alpha and waits 0.01/fadeSpeed seconds, so the 100 steps take
            // about 1/fadeSpeed seconds: fadeSpeed 2 gives roughly half a second.
            this.image.color = new Color(this.image.color.r, this.image.color.g, this.image.color.b, this.image.color.a - 0.01f);
            yield return new WaitForSeconds(0.01f/fadeSpeed);
        }
        this.gameObject.SetActive(false);
    }
}
