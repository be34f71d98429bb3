/*
 * Converts English game text to the language set in Settings.language and builds localized fight
 * messages. translate looks a string up in a static English-to-French table. GetModifier turns a
 * stat change level into a verb phrase, and GetBuffAction joins a stat name, the buff target and
 * that phrase into one sentence. Every method reads Settings.language on each call, so a language
 * change applies to the next string requested. All members are static and can be called without an
 * instance of the MonoBehaviour.
 */
using System.Collections.Generic;

public class Translate: UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Keys are the exact English strings used in code, including punctuation and \n\n breaks. A
    /// key that differs by one character is not found, and translate then returns an empty string
    /// in French mode. The collection initializer calls Add, so a repeated key throws during static
    /// initialization. The "" entry makes an empty input give "" in both languages.
    /// </summary>
    static Dictionary<string, string> englishToFrench = new Dictionary<string, string> {
        { "Mushi! Mushi!", "Mushi ! Mushi !" },
        { "I woke up.", "Je revins à moi."},
        { "The dissonant water of the cascade sounded like tinnitus in my ears.\n\nI squinted, blinded by the lantern Kabuto was shining in my face.", 
            "L’eau dissonante de la cascade sonnait comme un acouphène en mes oreilles.\n\nJe plissais les yeux, aveuglée par la lanterne que Kabuto me mettait en plein visage."},
        { "I pushed it away with a rather aggressive sweep of my arm.", "Je la repoussai d’un revers du bras plutôt agressif."},
        { "The glass shattered against the floor and the flame went out.\n\nI looked around.", "Le verre se brisa contre le sol et la flamme s’éteignit.\n\nJe regardai les alentours."},
        
        { "I'm right at home.", "Je suis bien chez moi."},
        { "This underground cave is our hideout, with its watercourse and its insects.", "Cette grotte souterraine est notre repère, avec son cours d'eau et ses insectes."},
        { "I feel safe here, but Kabuto was beginning to show signs of weariness towards this place recently.", "Je me sens en sécurité ici mais Kabuto commençait à manifester sa lassitude pour cet endroit récemment."},
        { "I'm sorry Mushi... I didn't mean to worry you.", "Je suis désolé Mushi... Je ne voulais pas t’inquiéter."},
        { "I'm sorry too Kabuto.", "Moi aussi je suis désolée Kabuto."},
        { "I trust you, but I'm wary of people who might get their hands on you.", "Je te fais confiance mais je me méfie des grandes personnes qui pourraient mettre la main sur toi."},
        { "Well, I'll come outside with you. Try not to do anything reckless.", "Bon, je t’accompagne dehors. Essaie de ne pas agir imprudemment."},
        { "Got it, big sister!", "Compris grande sœur !"},

        { "Hoplia Coeruleas, my favorite.", "Des Hoplia Coeruleas, mes préférés."},
        { "I'd need a jar to capture a few.", "Il me faudrait un bocal pour pouvoir en capturer quelques-uns."},

        { "This is where we hide a lot of things we find outside. This hiding place is our biggest secret.", "On cache ici un tas d’objets dénichés à l’extérieur. Cette cachette est notre plus grand secret."},
        { "This heap only gets bigger with each Kabuto outing.", "Ce tas ne fait que grossir à chaque sortie de Kabuto."},
        { "May Eruna watch over him.", "Puisse Eruna veiller sur lui."},

        { "So, where are we going?", "Bon, on va où ?"},
        { "I've spotted a house in the rich district.", "J'ai repéré une maison au quartier riche."},
        { "I'm sure there's lots of cool stuff to steal inside.", "Je suis sûr qu'il doit y avoir plein de trucs cools à voler à l'intérieur."},
        { "sigh", "soupir"},
        { "Well, okay, let's get going.", "Bon, ok, allons-y."},
        { "Thanks Mushi!", "Merci Mushi !"},
        { "You'll see, it's a big yellow house with a staircase to the side.", "Tu vas voir, c'est une grande maison jaune avec un escalier sur le côté."},
        { "We should be able to break in through there.", "On devrait pouvoir s'introduire par là."},

        { "No mushi, we're going to the rich district, not the market.", "Non mushi, on va au quartier riche là, pas au marché."},

        { "It's here, we'd have to go through this window.", "C'est ici, il faudrait qu'on passe par cette fenêtre."},
        { "Okay, we need something to break the glass. We should be able to find it in the underground.", "Ok, il nous faut un objet pour briser la vitre. On doit pouvoir trouver ça dans les souterrains."},
        { "Okay, we need something to break the glass. Do you have anything?", "Ok, il nous faut un objet pour briser la vitre. Tu aurais de quoi faire ?"},
        { "Yes, I picked up this metal bar lying around in the underground.", "Oui, j'ai récupéré cette barre en metal qui trainait dans les souterrains."},
        { "Let's try it out!", "Essayons ça !"},
        { "Let's go!", "Allons-y !"},
        { "It's locked.", "C'est fermé."},

        { "Wow, this room is huge, there must be lots to grab.", "Wow, cette chambre est immense, il doit y avoir plein de choses à prendre."},
        { "Let's hurry Kabuto, I don't want us to get caught.", "Dépéchons-nous Kabuto, je ne veux pas qu'on se fasse surprendre."},
        { "There's nothing to worry about.", "Mais non, ça ne risque rien."},
        { "At this time of day, the parents are at work, and the children are at school.", "A cette heure-ci, les parents travaillent, et les enfants sont à l'école."},
        { "Who are you? What are you doing in my room?", "Qui êtes-vous ? Qu'est-ce que vous faites dans ma chambre ?"},
        { "I'm going to tell my parents!", "Je vais tout dire à mes parents !"},
        { "No! Wait, don't tell your parents, we'll leave your things in place.", "Non ! Attends, ne raconte rien à tes parents, on va laisser tes affaires tranquilles."},
        { "You think I'm stupid because I'm a kid?", "Vous me prenez pour un idiot parce que je suis un enfant ?"},
        { "I know very well that you want to steal my console.", "Je sais très bien que vous voulez voler ma console."},
        { "It's not gonna turn out that way!", "Ca ne va pas se passer comme ça !"},

        { "uses", "utilise"},
        { "Select an action for", "Sélectionner une action pour"},

        { "Attack", "Attaquer"},
        { "Items", "Objets"},
        { "Mercy", "Pitié"},
        { "Rage", "Rage"},

        { "FPS shoots", "Tirs de FPS"},
        { "Seduction", "Séduction"},
        { "Slap", "Gifle"},
        { "Knife throw", "L. de couteau"},
        { "", ""}

    };

    /// <summary>
    /// English returns the input unchanged without consulting the table, so English text needs no
    /// entry. In French, a hit returns the mapped string, e.g. "Attack" gives "Attaquer". A French
    /// miss, or any language other than English and French, falls through to an empty string rather
    /// than the English text.
    /// </summary>
    public static string translate(string textToTranslate)
    {
        if (Settings.language == Settings.Language.English)
        {
            return textToTranslate;
        } else if (Settings.language == Settings.Language.French && englishToFrench.ContainsKey(textToTranslate))
        {
            return englishToFrench[textToTranslate];
        }

        return "";
    }

    /// <summary>
    /// Maps a stat change level to a phrase: -2 and -1 are decreases, 1 and 2 are increases, worded
    /// in French or English per Settings.language. Any other value, such as 0 or 3, and any other
    /// language give an empty string. With no access modifier it is private, so only this class
    /// uses it.
    /// </summary>
    static string GetModifier(int modifier)
    {
        if (Settings.language == Settings.Language.French)
        {
            if (modifier == -2)
                return "baisse beaucoup";
            if (modifier == -1)
                return "baisse";
            if (modifier == 1)
                return "augmente";
            if (modifier == 2)
                return "augmente beaucoup";
        }

        if (Settings.language == Settings.Language.English)
        {
            if (modifier == -2)
                return "harshly falls";
            if (modifier == -1)
                return "falls";
            if (modifier == 1)
                return "rises";
            if (modifier == 2)
                return "rises sharply";
        }

        return "";
    }

    /// <summary>
    /// Builds a sentence from buffInfo.stat, buffInfo.target and buffInfo.modifier. For example,
    /// ATTACK on "Kabuto" with modifier -1 gives "Kabuto's attack falls" in English and "L'attaque
    /// de Kabuto baisse" in French. Word order differs between the two languages, so each sentence
    /// is concatenated separately instead of going through translate.
    /// </summary>
    public static string GetBuffAction(FightManager.BuffInfo buffInfo)
    {
        if (buffInfo.stat == StatModifier.Stat.ATTACK)
        {
            if (Settings.language == Settings.Language.French)
                return "L'attaque de " + buffInfo.target + " " + GetModifier(buffInfo.modifier);
            if (Settings.language == Settings.Language.English)
                return buffInfo.target + "'s attack " + GetModifier(buffInfo.modifier);
        }

        if (buffInfo.stat == StatModifier.Stat.DEFENSE)
        {
            if (Settings.language == Settings.Language.French)
                return "La défense de " + buffInfo.target + " " + GetModifier(buffInfo.modifier);
            if (Settings.language == Settings.Language.English)
                return buffInfo.target + "'s defense " + GetModifier(buffInfo.modifier);
        }

        // Reached for any stat other than ATTACK or DEFENSE, or for a language that is neither
        // French nor English. Both cases produce an empty string.
        return "";
    }
}
