/// <summary>
/// Holds a status type; SEDUCED is the only type defined.
/// </summary>
public class Status {
  public enum StatusType { SEDUCED }

  private Status.StatusType statusType;
}
