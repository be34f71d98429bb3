/*
 * Holds the game's scripted text as private static methods and finds them by name at run time
 * through reflection. GetDialogue turns a dialogue name into "get<Name>Dialogue". GetFightDialogue
 * joins a character name and a fight dialogue name. Both strip spaces and dashes, then look up and
 * invoke a private static method on this class. Each builder creates a new queue on every call, so
 * dequeuing one result never affects a later lookup. getIntroPageText is called directly instead,
 * and passes its page text through Translate.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

public class Dialogues 
{
    /// <summary>
    /// One line of dialogue. text holds the English wording, which matches a key in Translate's
    /// French table. name is the speaker label shown with it. isItalic is a per-line display flag;
    /// in the shown dialogues it is set on Mushi's narration lines.
    /// </summary>
    public struct DialogueLine
    {
        public string text;
        public string name;
        public bool isItalic;

        public DialogueLine(string _text, string _name, bool _isItalic)
        {
            text = _text;
            name = _name;
            isItalic = _isItalic;
        }
    }

    /// <summary>
    /// Example: "Angry Kid Window" becomes "getAngry Kid WindowDialogue" and then
    /// "getAngryKidWindowDialogue" once spaces are removed. The ref argument is replaced by the new
    /// queue, not added to, so whatever the caller passed in is dropped.
    /// </summary>
    public static void GetDialogue(string dialogueName, ref Queue<DialogueLine> dialogueQueue)
    {
        string methodName = "get" + dialogueName + "Dialogue";
        // Spaces and dashes are stripped after the prefix and suffix are added. GetMethod matches
        // names case-sensitively, so the remaining letters must already have the method's exact
        // casing.
        methodName = methodName.Replace(" ", "");
        methodName = methodName.Replace("-", "");
        // NonPublic limits the search to the private builders, so the public getIntroPageText can
        // never be reached this way. If no method matches, GetMethod returns null and the Invoke
        // below throws, so every name passed in needs a matching get...Dialogue method.
        MethodInfo method = typeof(Dialogues).GetMethod(methodName, BindingFlags.Static | BindingFlags.NonPublic);
        // A null target works because the builders are static and take no arguments. The cast
        // assumes the found method returns Queue<DialogueLine>.
        dialogueQueue = (Queue<DialogueLine>) method.Invoke(null, null);
    }

    public static Queue<string> GetFightDialogue(string characterName, string dialogueName)
    {
        /*
        Build a dialogue name according to the character name and the dialogue name and call the coresponding function
        - Remove space and dash
        */
        string methodName = characterName + dialogueName;
        methodName = methodName.Replace(" ", "");
        methodName = methodName.Replace("-", "");
        // No prefix is added here, so the character name must supply the method's lower-case
        // start. For example, "vegetable seller" with "EndFight" gives "vegetablesellerEndFight",
        // while "Vegetable seller" matches nothing and the Invoke below throws on the null method.
        MethodInfo method = typeof(Dialogues).GetMethod(methodName, BindingFlags.Static | BindingFlags.NonPublic);
        return (Queue<string>) method.Invoke(null, null);
    }

    #region Fight dialogues

    /// <summary>
    /// Each fight builder returns a new one-line queue. Their names follow the
    /// character-plus-dialogue pattern that GetFightDialogue builds, so renaming one breaks its
    /// lookup.
    /// </summary>
    private static Queue<string> jewelerEndFight()
    {
        var ret = new Queue<string>();
        ret.Enqueue("I will throw sharp stones in your eyes!!");
        return ret;
    }

    private static Queue<string> glassblowerEndFight()
    {
        var ret = new Queue<string>();
        ret.Enqueue("You broke all the glasses...");
        return ret;
    }

    private static Queue<string> vegetablesellerEndFight()
    {
        var ret = new Queue<string>();
        ret.Enqueue("My vegetables...");
        return ret;
    }

    private static Queue<string> clairvoyantEndFight()
    {
        var ret = new Queue<string>();
        ret.Enqueue("I did not see this comming");
        return ret;
    }

    private static Queue<string> butcherEndFight()
    {
        var ret = new Queue<string>();
        ret.Enqueue("RAAAAAAAAHHH!!!");
        return ret;
    }

    #endregion

    #region Dialogues

    /// <summary>
    /// Builders in this region are reached only by name through GetDialogue, so nothing refers to
    /// them directly. The get...Dialogue naming must be kept. Each line's text must match a key in
    /// Translate's table exactly, or translate returns an empty string for it in French mode.
    /// </summary>
    private static Queue<DialogueLine> getLockedDialogue()
    {
        return new Queue<DialogueLine>(new[] {
            new DialogueLine("It's locked.", "Mushi", false)
        });
    }

    /// <summary>
    /// Pages are numbered from 1. Any number outside 1 to 5 skips every case and yields an empty
    /// string. Each literal goes through Translate.translate, so it must stay identical to its
    /// dictionary key, including the \n\n paragraph breaks.
    /// </summary>
    public static string getIntroPageText(int pageNumber)
    {
        switch (pageNumber)
        {
            case 1:
                return Translate.translate("Mushi! Mushi!");
            case 2:
                return Translate.translate("I woke up.");
            case 3:
                return Translate.translate("The dissonant water of the cascade sounded like tinnitus in my ears.\n\nI squinted, blinded by the lantern Kabuto was shining in my face.");
            case 4:
                return Translate.translate("I pushed it away with a rather aggressive sweep of my arm.");
            case 5:
                return Translate.translate("The glass shattered against the floor and the flame went out.\n\nI looked around.");
        }

        return "";
    }

    private static Queue<DialogueLine> getIntroductionDialogue()
    {
        return new Queue<DialogueLine>(new[] {
            new DialogueLine("I'm right at home.", "Mushi", true),
            new DialogueLine("This underground cave is our hideout, with its watercourse and its insects.", "Mushi", true),
            new DialogueLine("I feel safe here, but Kabuto was beginning to show signs of weariness towards this place recently.", "Mushi", true),
            new DialogueLine("I'm sorry Mushi... I didn't mean to worry you.", "Kabuto", false),
            new DialogueLine("I'm sorry too Kabuto.", "Mushi", false), 
            new DialogueLine("I trust you, but I'm wary of people who might get their hands on you.", "Mushi", false),
            new DialogueLine("Well, I'll come outside with you. Try not to do anything reckless.", "Mushi", false),
            new DialogueLine("Got it, big sister!", "Kabuto", false)
        });
    }

    private static Queue<DialogueLine> getHopliaCoeruleasDialogue()
    {
        return new Queue<DialogueLine>(new[] {
            new DialogueLine("Hoplia Coeruleas, my favorite.", "Mushi", true),
            new DialogueLine("I'd need a jar to capture a few.", "Mushi", true)
        });
    }

    private static Queue<DialogueLine> getHeapDialogue()
    {
        return new Queue<DialogueLine>(new[] {
            new DialogueLine("This is where we hide a lot of things we find outside. This hiding place is our biggest secret.", "Mushi", true),
            new DialogueLine("This heap only gets bigger with each Kabuto outing.", "Mushi", true),
            new DialogueLine("May Eruna watch over him.", "Mushi", true)
        });
    }

    private static Queue<DialogueLine> getGoToRichDistrictDialogue()
    {
        return new Queue<DialogueLine>(new[] {
            new DialogueLine("So, where are we going?", "Mushi", false),
            new DialogueLine("I've spotted a house in the rich district.", "Kabuto", false),
            new DialogueLine("I'm sure there's lots of cool stuff to steal inside.", "Kabuto", false),
            new DialogueLine("sigh", "Mushi", true),
            new DialogueLine("Well, okay, let's get going.", "Mushi", false),
            new DialogueLine("Thanks Mushi!", "Kabuto", false),
            new DialogueLine("You'll see, it's a big yellow house with a staircase to the side.", "Kabuto", false),
            new DialogueLine("We should be able to break in through there.", "Kabuto", false)
        });
    }

    private static Queue<DialogueLine> getBlockMarketDialogue()
    {
        return new Queue<DialogueLine>(new[] {
            new DialogueLine("No mushi, we're going to the rich district, not the market.", "Kabuto", false),
        });
    }

    private static Queue<DialogueLine> getAngryKidWindowDialogue()
    {
        return new Queue<DialogueLine>(new[] {
            new DialogueLine("It's here, we'd have to go through this window.", "Kabuto", false),
            new DialogueLine("Okay, we need something to break the glass. We should be able to find it in the underground.", "Mushi", false)
        });
    }

    /// <summary>
    /// Starts with the same line as getAngryKidWindowDialogue, then differs: Kabuto already has the
    /// metal bar. Both variants' texts are separate keys in Translate's table.
    /// </summary>
    private static Queue<DialogueLine> getLadderRungOpenDialogue()
    {
        return new Queue<DialogueLine>(new[] {
            new DialogueLine("It's here, we'd have to go through this window.", "Kabuto", false),
            new DialogueLine("Okay, we need something to break the glass. Do you have anything?", "Mushi", false),
            new DialogueLine("Yes, I picked up this metal bar lying around in the underground.", "Kabuto", false),
            new DialogueLine("Let's try it out!", "Mushi", false)
        });
    }

    private static Queue<DialogueLine> getBreakWindowDialogue()
    {
        return new Queue<DialogueLine>(new[] {
            new DialogueLine("Let's go!", "Kabuto", false)
        });
    }

    /// <summary>
    /// Part1 and Part2 are separate builders, each fetched with its own GetDialogue call; "Angry
    /// Kid Room First Time Part 2" resolves to getAngryKidRoomFirstTimePart2Dialogue.
    /// </summary>
    private static Queue<DialogueLine> getAngryKidRoomFirstTimePart1Dialogue()
    {
        return new Queue<DialogueLine>(new[] {
            new DialogueLine("Wow, this room is huge, there must be lots to grab.", "Kabuto", false),
            new DialogueLine("Let's hurry Kabuto, I don't want us to get caught.", "Mushi", false),
            new DialogueLine("There's nothing to worry about.", "Kabuto", false),
            new DialogueLine("At this time of day, the parents are at work, and the children are at school.", "Kabuto", false)
        });
    }

    private static Queue<DialogueLine> getAngryKidRoomFirstTimePart2Dialogue()
    {
        return new Queue<DialogueLine>(new[] {
            new DialogueLine("Who are you? What are you doing in my room?", "Angry kid", false),
            new DialogueLine("I'm going to tell my parents!", "Angry kid", false),
            new DialogueLine("No! Wait, don't tell your parents, we'll leave your things in place.", "Mushi", false),
            new DialogueLine("You think I'm stupid because I'm a kid?", "Angry kid", false),
            new DialogueLine("I know very well that you want to steal my console.", "Angry kid", false),
            new DialogueLine("It's not gonna turn out that way!", "Angry kid", false)
        });
    }
    #endregion
}
