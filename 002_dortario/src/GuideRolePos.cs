/// <summary>
/// Two sides with implicit values: Left = 0, which is also the default, and Right = 1.
/// </summary>
public enum GuideRolePos
{
    Left,
    Right
}
