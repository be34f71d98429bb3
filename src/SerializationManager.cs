using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Writes and reads saves with the binary formatter, one file a save under
/// Application.persistentDataPath. Vector3 goes through Vector3SerializationSurrogates.
/// </summary>
public class SerializationManager
{
    public static void Save(string saveName, object saveData)
    {
        using (FileStream file = File.Create(GetPath(saveName)))
        {
            GetBinaryFormatter().Serialize(file, saveData);
        }
    }

    /// <summary>
    /// Gives null when there is no such save.
    /// </summary>
    public static object Load(string saveName)
    {
        string path = GetPath(saveName);
        if (!File.Exists(path)) return null;
        using (FileStream file = File.OpenRead(path))
        {
            return GetBinaryFormatter().Deserialize(file);
        }
    }

    private static string GetPath(string saveName)
    {
        return Path.Combine(Application.persistentDataPath, saveName + ".save");
    }

    private static BinaryFormatter GetBinaryFormatter()
    {
        SurrogateSelector selector = new SurrogateSelector();
        selector.AddSurrogate(typeof(Vector3), new StreamingContext(StreamingContextStates.All), new Vector3SerializationSurrogates());
        return new BinaryFormatter { SurrogateSelector = selector };
    }
}
