using UnityEngine;

public class SpriteTranslator : MonoBehaviour
{
    public Sprite englishSprite;
    public Sprite frenchSprite;
    // Start is called before the first frame update
    void Start()
    {
        // With any other language value the sprite stays as set in the editor.
        if (Settings.language == Settings.Language.English){
            GetComponent<SpriteRenderer>().sprite = englishSprite;
        }

        if (Settings.language == Settings.Language.French){
            GetComponent<SpriteRenderer>().sprite = frenchSprite;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
