/// <summary>
/// Tracks one stat's stage, kept within -2 to 2, and its multiplier. ModifyStat refuses only when
/// already at a bound and pushed further; otherwise it clamps, so stage 1 plus 2 gives 2 and
/// SUCCESS. GetModifierValue maps stages -2 to 2 onto 0.5, 0.67, 1, 1.5 and 2.
/// </summary>
public class StatModifier {
  public enum Stat { ATTACK, DEFENSE};
  public int stage;
  private int minStage = -2;
  private int maxStage = 2;

  public enum StatModificationResult {
    SUCCESS, TOO_LOW, TOO_HIGH
  };

  public StatModifier()
  {
    this.stage = 0;
  }

  public StatModificationResult ModifyStat(int stageModifier)
  {
    if (this.stage == this.minStage && stageModifier < 0) {
        return StatModificationResult.TOO_LOW;
    } else if (this.stage == this.maxStage && stageModifier > 0) {
        return StatModificationResult.TOO_HIGH;
    }

    this.stage = UnityEngine.Mathf.Clamp(this.stage + stageModifier, this.minStage, this.maxStage);

    return StatModificationResult.SUCCESS;
  }

  public float GetModifierValue() {
    if(this.stage == -2) return 0.5f;
    else if(this.stage == -1) return 0.67f;
    else if(this.stage == 0) return 1.0f;
    else if(this.stage == 1) return 1.5f;
    else if(this.stage == 2) return 2.0f;
    return 0.0f;
  }
}
