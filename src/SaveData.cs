/*
 * Holds the scene name and player position that are written to disk, through a lazily created
 * shared instance that loading replaces.
 */
using UnityEngine;

[System.Serializable]
public class SaveData
{

    private static SaveData _current;
    public static SaveData current
    {
        get
        {
            if (_current == null)
            {
                _current = new SaveData();
            }
            return _current;
        }
        set
        {
            _current = value;
        }
    }

    public string sceneName;
    public Vector3 playerPosition;
}
