/*
 * Base for enemies: each chooses its own skill, and usedSkills records what it already used.
 */
using System.Collections.Generic;
public abstract class Foe: Fighter {

  public List<string> usedSkills = new List<string>();
  public abstract SkillInfos ChooseSkill(List<Player> players, List<Foe> foes);

  protected static Player GetPlayerWithHighestAttack(List<Player> players) {
    // Replaces only on a strictly higher modified attack, so ties go to the earliest player; the
    // list must not be empty.
    Player maxPlayer = players[0];
    foreach(Player player in players) if(player.GetModifiedStat(StatModifier.Stat.ATTACK) > maxPlayer.GetModifiedStat(StatModifier.Stat.ATTACK)) maxPlayer = player;
    return maxPlayer;
  }
}
