/*
 * Checks saving and loading through the in-game menu's keys, a load with no save file, and a save
 * data round trip.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuOpensWrapsSavesAndLoadsThroughItsKeys()
    {
        Load("Cave");
        Run("RightArrow 20\nX\nRightArrow 10");
        // Twenty steps reach -4.2; with the menu open, the next ten do not move the player.
        AssertAt(-4.2f, -0.18f);
        Assert.DoesNotContain("X for menu", Program.Screen());
        Run("UpArrow");
        Assert.Contains("lit: Load", Program.Screen());
        // Down wraps back to Save and Return saves at -4.2; after the menu closes, 25 steps add
        // one unit.
        Run("DownArrow\nReturn\nX\nRightArrow 25");
        AssertAt(-3.2f, -0.18f);
        Assert.Contains("X for menu", Program.Screen());

        Load("Market");
        Run("X\nDownArrow\nReturn");
        Assert.Equal("Cave", Scene);
        // Loading restores the saved scene and the -4.2 position.
        AssertAt(-4.2f, -0.18f);
    }

    [Fact]
    public void LoadingBeforeAnySaveChangesNothing()
    {
        File.Delete(Path.Combine(Application.persistentDataPath, "save_file.save"));
        Load("Cave");
        Run("X\nDownArrow\nReturn\nX\nRightArrow 25");
        Assert.Equal("Cave", Scene);
        // Still -5 plus one unit: the load found no file and moved nothing.
        AssertAt(-4, -0.18f);
    }

    [Fact]
    public void SaveDataComesBackEqual()
    {
        SerializationManager.Save("test_save", new SaveData { sceneName = "Market", playerPosition = new Vector3(1.5f, -2, 3) });
        var loaded = (SaveData)SerializationManager.Load("test_save");
        File.Delete(Path.Combine(Application.persistentDataPath, "test_save.save"));
        Assert.Equal("Market", loaded.sceneName);
        Assert.Equal(new Vector3(1.5f, -2, 3), loaded.playerPosition);
    }
}
