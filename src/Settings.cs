using UnityEngine;

public class Settings : MonoBehaviour
{
    /// <summary>
    /// Read once in Start by SpriteTranslator, so a change shows only on objects started
    /// afterwards.
    /// </summary>
    public static Language language = Language.French;
    public enum Language{
        French,
        English
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
