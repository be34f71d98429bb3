using UnityEngine;

/// <summary>
/// The game's keys, read by every script that takes input.
/// </summary>
public class Controls
{
    public static KeyCode up = KeyCode.UpArrow;
    public static KeyCode down = KeyCode.DownArrow;
    public static KeyCode left = KeyCode.LeftArrow;
    public static KeyCode right = KeyCode.RightArrow;
    public static KeyCode jump = KeyCode.Space;
    public static KeyCode validate = KeyCode.Return;
    public static KeyCode activateMenu = KeyCode.X;
}
