using UnityEngine.UI;

/// <summary>
/// A text whose links can be clicked.
/// </summary>
public class HyperlinkText : Text
{
}
