/*
 * Checks fights at two levels: whole fights played through scenes and command lines, and the fight
 * pieces called directly (status icon slots, stat stages, damage and buff messages). The full
 * fight presses Return only while an action choice is shown, and collects every screen to check
 * the foe's moves in order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
    [Fact]
    public void ValidateInFightZonePlaysTheAnimationThenLoadsTheFightWithItsFoe()
    {
        Load("AngryKidRoom");
        PlaceAt(2, -0.18f);
        AnimationCounter counter = new GameObject("Counter").AddComponent<AnimationCounter>();
        // Held over two steps, the key starts one fight only.
        Run("Return 2");
        // A peak of one means holding Return never started a second animation.
        Assert.Equal(1, counter.most);
        Assert.Equal("Fight", Scene);
        Assert.Equal("Angry kid", Assert.Single(FightManager.foes).name);
    }

    [Fact]
    public void FoeMercyRageThenShootsUntilPlayersWinAndGameReturns()
    {
        Load("AngryKidRoom");
        PlaceAt(2.2f, -0.18f);
        // One step left moves the player from 2.2 to 2.16, facing LEFT; both the spot and the
        // facing are checked again after the fight.
        Run("LeftArrow\nwait 1\nReturn\nwait 1");
        var screens = new List<string>();
        // The 2000-screen cap ends the loop if the fight never returns to the room.
        while (Scene == "Fight" && screens.Count < 2000)
        {
            // An empty actions text means no choice is waiting, so the step is only waited out.
            Run(Object.FindObjectOfType<FightManager>().actionsText.text == "" ? "wait 1" : "Return");
            screens.Add(Program.Screen());
        }
        string shown = string.Join("\n", screens);
        Assert.Contains("Sélectionner une action pour Kabuto\n  Attaquer", shown);
        int mercy = shown.IndexOf("Angry kid utilise Pitié"), rage = shown.IndexOf("Angry kid utilise Rage"), shoots = shown.IndexOf("Angry kid utilise Tirs de FPS");
        // IndexOf gives -1 for a missing line, so 0 < mercy also proves the first move was shown.
        Assert.True(0 < mercy && mercy < rage && rage < shoots);
        Assert.Contains("Kabuto 25/25 [-1] | Angry kid 42/64 []\n  L'attaque de Kabuto baisse", shown);
        Assert.Contains("[2]\n  L'attaque de Angry kid augmente beaucoup", shown);
        Assert.Contains("Mushi 10/30 [] | Kabuto 0/25", shown);
        // The foe's hp stays at 0 in the global table, which the base constructor refills with a
        // fresh AngryKid.
        Assert.Equal(0, FoeManager.foes["Angry kid"].hp);
        Assert.Equal("AngryKidRoom", Scene);
        AssertAt(2.16f, -0.18f);
        Assert.Equal(Movements.Direction.LEFT, Movements.GetCurrentDirection());
    }

    [Fact]
    public void StatusIconsTakeSlotsInOrderAndMoveUpWhenOneIsFreed()
    {
        StatusIconManager icons = new GameObject("Icons").AddComponent<StatusIconManager>();
        for (int i = 0; i < 2; i++) icons.iconsSlots.Add(new GameObject("Slot").AddComponent<SpriteRenderer>());
        icons.DisplayStatModifierIcon(StatModifier.Stat.ATTACK, 0);
        icons.DisplayStatModifierIcon(StatModifier.Stat.ATTACK, -1);
        icons.DisplayStatModifierIcon(StatModifier.Stat.DEFENSE, 2);
        // Stage 0 shows no icon, so ATTACK -1 takes the first slot and DEFENSE 2 the second.
        Assert.Equal("-1", icons.iconsSlots[0].sprite.name);
        Assert.Equal("2", icons.iconsSlots[1].sprite.name);
        icons.DisplayStatModifierIcon(StatModifier.Stat.ATTACK, 0);
        icons.DisplayStatModifierIcon(StatModifier.Stat.DEFENSE, 1);
        // ATTACK back at 0 frees the first slot and DEFENSE moves up into it, its icon now 1,
        // leaving the second slot empty.
        Assert.Equal("1", icons.iconsSlots[0].sprite.name);
        Assert.Null(icons.iconsSlots[1].sprite);
        icons.DisplayStatModifierIcon(StatModifier.Stat.ATTACK, -2);
        Assert.Equal("-2", icons.iconsSlots[1].sprite.name);
    }

    [Fact]
    public void StatStagesStopAtTheirBounds()
    {
        var modifier = new StatModifier();
        // Stages run from -2 to 2. A change past a bound clamps and still succeeds if the stage
        // moved. A stage already at the bound reports TOO_LOW or TOO_HIGH and stays put.
        Assert.Equal(StatModifier.StatModificationResult.SUCCESS, modifier.ModifyStat(-3));
        Assert.Equal(-2, modifier.stage);
        Assert.Equal(StatModifier.StatModificationResult.TOO_LOW, modifier.ModifyStat(-1));
        modifier.ModifyStat(5);
        Assert.Equal(StatModifier.StatModificationResult.TOO_HIGH, modifier.ModifyStat(1));
        Assert.Equal(2, modifier.stage);
    }

    [Fact]
    public void DamagesFollowModifiedStatsAndStopAtZero()
    {
        var kabuto = new Player("Kabuto", 5, 3, 25);
        var kid = new AngryKid();
        kabuto.statModifiers[StatModifier.Stat.ATTACK].ModifyStat(1);
        kid.statModifiers[StatModifier.Stat.DEFENSE].ModifyStat(-1);
        kabuto.Attack(new List<Player>(), new List<Foe> { kid });
        // With attack +1 and defense -1, one attack takes 27 of the kid's 64 hp, leaving 37.
        Assert.Equal(64 - 27, kid.hp);
        kid.statModifiers[StatModifier.Stat.ATTACK].ModifyStat(2);
        kid.FPSshoots(new List<Player> { kabuto }, new List<Foe>());
        // Kabuto's 25 hp stops at 0 rather than going negative.
        Assert.Equal(0, kabuto.hp);
    }

    [Fact]
    public void BuffMessagesInEnglishAndFrench()
    {
        Assert.Equal("L'attaque de Kabuto augmente beaucoup", Translate.GetBuffAction(new FightManager.BuffInfo("Kabuto", StatModifier.Stat.ATTACK, 2)));
        Assert.Equal("La défense de Mushi baisse", Translate.GetBuffAction(new FightManager.BuffInfo("Mushi", StatModifier.Stat.DEFENSE, -1)));
        Settings.language = Settings.Language.English;
        Assert.Equal("Kabuto's attack rises sharply", Translate.GetBuffAction(new FightManager.BuffInfo("Kabuto", StatModifier.Stat.ATTACK, 2)));
    }

    // Notes the most fight start animations shown at once.
    class AnimationCounter : MonoBehaviour
    {
        public int most;
        /// <summary>
        /// Keeps the highest count, seen in any one frame, of animators named as the start
        /// animation's clone.
        /// </summary>
        void Update() => most = System.Math.Max(most, FindObjectsOfType<Animator>().Count(animator => animator.gameObject.name == "fight start animation_0(Clone)"));
    }
}
