using System.Collections.Generic;

/// <summary>
/// A member of the party; its one action here is Attack.
/// </summary>
public class Player : Fighter {

  public Player(string _name, int _attack, int _defense, int _maxHp) {
    this.name = _name;
    this.attack = _attack;
    this.defense = _defense;
    this.maxHp = _maxHp;
    this.hp = _maxHp;
  }

  public void Attack(List<Player> targetedPlayers, List<Foe> targetedFoes) {
    this.DealDamages(this, 10, targetedFoes[0]);
  }
}
