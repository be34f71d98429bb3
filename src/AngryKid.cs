/*
 * Defines a foe with attack 4, defense 4 and 64 HP whose turns follow a fixed script. ChooseSkill
 * returns a skill name plus its targets, and the matching method below applies it: Mercy once
 * against the strongest player, then Rage on itself, then FPS shoots at every player.
 */
using System.Collections.Generic;
using UnityEngine;

public class AngryKid : Foe 
{

  public AngryKid(): base() {
      this.name = "Angry kid";

      this.attack = 4;
      this.defense = 4;

      this.maxHp = 64;
      this.hp = 64;
  }

  override public Fighter.SkillInfos ChooseSkill(List<Player> players, List<Foe> foes) {
    if(this.usedSkills.Count < 1) {
      this.usedSkills.Add("Mercy");
      List<Player> targetedPlayers = new List<Player>();
      targetedPlayers.Add(Foe.GetPlayerWithHighestAttack(players));
      List<Foe> targetedFoes = new List<Foe>();
      return new Fighter.SkillInfos("Mercy", targetedPlayers, targetedFoes);
    }
    else if(this.statModifiers[StatModifier.Stat.ATTACK].stage < 1) {
      this.usedSkills.Add("Rage");
      List<Player> targetedPlayers = new List<Player>();
      List<Foe> targetedFoes = new List<Foe>();
      targetedFoes.Add(this);
      return new Fighter.SkillInfos("Rage", targetedPlayers, targetedFoes);
    }
    else {
      return new Fighter.SkillInfos("FPS shoots", players, new List<Foe>());
    }
  }

  public void FPSshoots(List<Player> targetedPlayers, List<Foe> targetedFoes) {
    foreach(Player targetedPlayer in targetedPlayers) this.DealDamages(this, 10, targetedPlayer);
  }

  public void Mercy(List<Player> targetedPlayers, List<Foe> targetedFoes) {
    targetedPlayers[0].ModifyStat(StatModifier.Stat.ATTACK, -1);
  }

  public void Rage(List<Player> targetedPlayers, List<Foe> targetedFoes) {
    targetedFoes[0].ModifyStat(StatModifier.Stat.ATTACK, 2);
  }
}
