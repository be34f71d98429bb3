using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the Fight scene: each standing player picks an action, then each standing foe picks a
/// skill, until one side has no fighter standing.
/// </summary>
public class FightManager : MonoBehaviour {

  public struct BuffInfo {
    public string target;
    public StatModifier.Stat stat;
    public int modifier;

    public BuffInfo(string _target, StatModifier.Stat _stat, int _modifier) {
      this.target = _target;
      this.stat = _stat;
      this.modifier = _modifier;
    }
  }

  /// <summary>
  /// Set by StartFight right before the Fight scene loads.
  /// </summary>
  public static List<Foe> foes;
  public List<Player> players = new List<Player> { new Player("Mushi", 4, 4, 30), new Player("Kabuto", 5, 3, 25) };

  public Text messageText;
  public Text actionsText;
  public List<StatusIconManager> playersStatusIcons;
  public List<StatusIconManager> foesStatusIcons;

  private static Queue<string> messages = new Queue<string>();
  private float messageDuration = 1f;

  void Start() {
    for(int i = 0; i < this.players.Count; i++) this.players[i].statusIconManager = this.playersStatusIcons[i];
    for(int i = 0; i < foes.Count; i++) foes[i].statusIconManager = this.foesStatusIcons[i];
    StartCoroutine("FightCoroutine");
  }

  /// <summary>
  /// Shown after the messages already waiting, each for messageDuration.
  /// </summary>
  public static void DisplayMessage(string message) {
    messages.Enqueue(message);
  }

  private IEnumerator FightCoroutine() {
    List<Fighter> fighters = new List<Fighter>(this.players);
    fighters.AddRange(foes);
    while(true) {
      foreach(Fighter fighter in fighters) {
        if(!this.players.Exists(player => player.hp > 0) || !foes.Exists(target => target.hp > 0)) {
          SceneChanger.GetBackFromFight();
          yield break;
        }
        if(fighter.hp <= 0) continue;
        Fighter.SkillInfos skillInfos;
        if(fighter is Foe foe) {
          skillInfos = foe.ChooseSkill(this.players, foes);
        }
        else {
          yield return SelectAction(fighter);
          skillInfos = new Fighter.SkillInfos("Attack", new List<Player>(), new List<Foe> { foes.Find(target => target.hp > 0) });
        }
        yield return UseSkill(fighter, skillInfos);
      }
    }
  }

  private IEnumerator SelectAction(Fighter player) {
    this.messageText.text = Translate.translate("Select an action for") + " " + player.name;
    this.actionsText.text = Translate.translate("Attack");
    // Waits a frame first, so that the press that took one action does not take the next.
    do yield return null; while(!Input.GetKeyDown(Controls.validate));
    this.actionsText.text = "";
  }

  private IEnumerator UseSkill(Fighter user, Fighter.SkillInfos skillInfos) {
    DisplayMessage(user.name + " " + Translate.translate("uses") + " " + Translate.translate(skillInfos.skillName));
    user.GetType().GetMethod(skillInfos.skillName.Replace(" ", "")).Invoke(user, new object[] { skillInfos.targetedPlayers, skillInfos.targetedFoes });
    while(messages.Count > 0) {
      this.messageText.text = messages.Dequeue();
      yield return new WaitForSeconds(this.messageDuration);
    }
  }
}
