using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Engine state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example joins it: its scenes, its commands, its screen.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Settings.language = Settings.Language.French;
        ItemsManager.items.Clear();
        Movements.setCanClimb(false);
        FoeManager.foes["Angry kid"] = new AngryKid();
    }

    protected static void Load(string sceneName) => Program.Start(sceneName);

    protected static void Run(string commands)
    {
        foreach (string line in commands.Split('\n')) Assert.Null(Program.Execute(line));
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static GameObject Player => Object.FindObjectOfType<Movements>().gameObject;

    protected static void PlaceAt(float x, float y)
    {
        Player.transform.position = new Vector3(x, y, 0);
        Run("wait 1");
    }

    protected static void AssertAt(float x, float y)
    {
        Assert.Equal(x, Player.transform.position.x, 0.01f);
        Assert.Equal(y, Player.transform.position.y, 0.01f);
    }
}
