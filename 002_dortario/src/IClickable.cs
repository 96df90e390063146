/// <summary>
/// A single-method contract: an implementer reacts to a click in OnClick.
/// </summary>
public interface IClickable
{
    void OnClick();
}
