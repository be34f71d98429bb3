/*
 * Saves and restores the active scene and player position through SerializationManager under the
 * file name save_file.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveManager
{
    public static void Save()
    {
        SaveData.current.sceneName = SceneManager.GetActiveScene().name;
        SaveData.current.playerPosition = GameObject.FindObjectOfType<Movements>().transform.position;
        SerializationManager.Save("save_file", SaveData.current);
    }

    public static void Load() {
        SaveData.current = (SaveData) SerializationManager.Load("save_file");
        SceneManager.LoadScene(SaveData.current.sceneName);
        // LoadScene finishes on a later frame, so this is still set before the new player's Start
        // applies and clears it.
        Movements.startingPos = SaveData.current.playerPosition; 
    }
}
