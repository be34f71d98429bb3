using System.Collections.Generic;

/// <summary>
/// A fighter of either side: its stats, their stages, and the damage it deals.
/// </summary>
public abstract class Fighter {

  /// <summary>
  /// A chosen skill and its targets; the skill runs as the fighter's method of the same name
  /// without spaces.
  /// </summary>
  public class SkillInfos {
    public string skillName;
    public List<Player> targetedPlayers;
    public List<Foe> targetedFoes;

    public SkillInfos(string _skillName, List<Player> _targetedPlayers, List<Foe> _targetedFoes) {
      this.skillName = _skillName;
      this.targetedPlayers = _targetedPlayers;
      this.targetedFoes = _targetedFoes;
    }
  }

  public string name;
  public int attack;
  public int defense;
  public int hp;
  public int maxHp;
  public Dictionary<StatModifier.Stat, StatModifier> statModifiers = new Dictionary<StatModifier.Stat, StatModifier> {
    {StatModifier.Stat.ATTACK, new StatModifier()},
    {StatModifier.Stat.DEFENSE, new StatModifier()}
  };
  /// <summary>
  /// This fighter's icons in the Fight scene, handed on by FightManager.
  /// </summary>
  public StatusIconManager statusIconManager;

  public float GetModifiedStat(StatModifier.Stat stat) {
    int baseStat = stat == StatModifier.Stat.ATTACK ? this.attack : this.defense;
    return baseStat * this.statModifiers[stat].GetModifierValue();
  }

  /// <summary>
  /// When the stage changes, the fight shows it and the fighter's icon follows the new stage.
  /// </summary>
  public StatModifier.StatModificationResult ModifyStat(StatModifier.Stat stat, int modifier) {
    StatModifier.StatModificationResult result = this.statModifiers[stat].ModifyStat(modifier);
    if(result == StatModifier.StatModificationResult.SUCCESS) {
      FightManager.DisplayMessage(Translate.GetBuffAction(new FightManager.BuffInfo(this.name, stat, modifier)));
      this.statusIconManager.DisplayStatModifierIcon(stat, this.statModifiers[stat].stage);
    }
    return result;
  }

  /// <summary>
  /// power times the attacker's modified attack over the target's modified defense, cut to a
  /// whole number; hp stops at 0.
  /// </summary>
  public void DealDamages(Fighter attacker, int power, Fighter target) {
    int damages = (int)(power * attacker.GetModifiedStat(StatModifier.Stat.ATTACK) / target.GetModifiedStat(StatModifier.Stat.DEFENSE));
    target.hp = System.Math.Max(0, target.hp - damages);
  }
}
