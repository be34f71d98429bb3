/*
 * Checks talking spots, collectables, doors and text lookups by loading scenes, feeding command
 * lines, then reading the screen, the active scene and the player's position. Each test starts
 * from the base constructor's state: French, with no items.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DialogueTests : GameTest
{
    [Fact]
    public void SpotShowsItsLinesOneByOneInTheLanguageWhileThePlayerWaits()
    {
        Load("Cave");
        // Walking moves 0.04 units a step, so forty steps right take the player from -5 to -3.4,
        // onto the spot, and Return opens its first line.
        Run("RightArrow 40\nReturn");
        Assert.Contains("Mushi\n  *On cache ici un tas", Program.Screen());
        Assert.False(InGameMenuManager.inGameMenu.activeSelf);
        Run("Return\nRightArrow 10");
        Assert.Contains("*Ce tas ne fait que grossir à chaque sortie de Kabuto.*", Program.Screen());
        // Still at -3.4: the ten steps right were ignored while a line was up.
        AssertAt(-3.4f, -0.18f);
        Run("Return\nReturn");
        Assert.DoesNotContain("Mushi", Program.Screen());
        // The menu comes back once the last line is dismissed, and ten more steps then add 0.4.
        Assert.True(InGameMenuManager.inGameMenu.activeSelf);
        Run("RightArrow 10");
        AssertAt(-3, -0.18f);

        // A spot built after the dialogue box takes the press in the other order.
        GameObject insects = new GameObject("Insects");
        insects.AddComponent<BoxCollider2D>().isTrigger = true;
        insects.AddComponent<DialogueManager>().dialogueName = "HopliaCoeruleas";
        Settings.language = Settings.Language.English;
        PlaceAt(0, -0.18f);
        Run("Return\nReturn");
        Assert.Contains("*I'd need a jar to capture a few.*", Program.Screen());
        Run("Return");
        Assert.DoesNotContain("Mushi", Program.Screen());
    }

    [Fact]
    public void CollectableIsLootedOnValidateAndStaysHidden()
    {
        Load("Cave");
        // The LadderRung collectable sits here; one Return removes the object and adds the item.
        PlaceAt(5, 1.02f);
        Run("Return");
        Assert.Null(GameObject.Find("LadderRung"));
        Assert.True(ItemsManager.HasItem("LadderRung"));
        Load("Cave");
        Assert.Null(GameObject.Find("LadderRung"));
    }

    [Fact]
    public void DoorsChangeSceneOnContactOrOnValidateUnlessLocked()
    {
        Load("RichNeighbourhood");
        // Walking down into this door changes scene on contact, with no key, and the player
        // arrives at -5 in the Cave.
        Run("DownArrow 30");
        Assert.Equal("Cave", Scene);
        AssertAt(-5, -0.18f);

        Load("RichNeighbourhood");
        PlaceAt(3, 0.6f);
        // This door is locked: Return shows its line instead, and dismissing that line leaves the
        // scene unchanged.
        Run("Return");
        Assert.Contains("C'est fermé.", Program.Screen());
        Run("Return");
        Assert.Equal("RichNeighbourhood", Scene);

        Load("AngryKidRoom");
        // Seventy-five steps left reach the room's door, which needs Return, and the player
        // arrives at (3, 0.4).
        Run("LeftArrow 75\nReturn");
        Assert.Equal("RichNeighbourhood", Scene);
        AssertAt(3, 0.4f);
        Run("UpArrow 5\nReturn");
        Assert.Equal("AngryKidRoom", Scene);
        AssertAt(-4, -0.18f);
    }

    [Fact]
    public void ItemDoorKeepsItsDialogueUntilTheItemIsOwnedThenOpensAfterItsOwn()
    {
        Load("RichNeighbourhood");
        PlaceAt(-3, 0.8f);
        Run("Return\nReturn");
        Assert.Contains("On doit pouvoir trouver ça dans les souterrains.", Program.Screen());
        // The extra waits show that no scene change follows the refusal later.
        Run("Return\nwait 5");
        Assert.Equal("RichNeighbourhood", Scene);

        ItemsManager.items.Add(new Item("LadderRung"));
        Load("RichNeighbourhood");
        PlaceAt(-3, 0.8f);
        // Once the item is owned, the door plays its own lines; only the Return after the last one
        // changes the scene.
        Run("Return\nReturn\nReturn\nReturn");
        Assert.Contains("Essayons ça !", Program.Screen());
        Run("Return");
        Assert.Equal("AngryKidRoom", Scene);
    }

    [Fact]
    public void TextLookupsFindTheirMethodsAndTranslations()
    {
        Assert.Equal("Mushi ! Mushi !", Dialogues.getIntroPageText(1));
        Assert.StartsWith("Le verre se brisa", Dialogues.getIntroPageText(5));
        // A page past the last gives an empty string.
        Assert.Equal("", Dialogues.getIntroPageText(6));
        Assert.Equal("I will throw sharp stones in your eyes!!", Dialogues.GetFightDialogue("jeweler", "EndFight").Peek());

        var lines = new Queue<Dialogues.DialogueLine>();
        Dialogues.GetDialogue("Angry Kid-Window", ref lines);
        Assert.Equal("It's here, we'd have to go through this window.", lines.Peek().text);

        // In French, an unknown line gives an empty string; in English, the key comes back
        // unchanged.
        Assert.Equal("", Translate.translate("No such line."));
        Settings.language = Settings.Language.English;
        Assert.Equal("No such line.", Translate.translate("No such line."));
    }
}
