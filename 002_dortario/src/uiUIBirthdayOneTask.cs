// Is UI Prefab

using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Caches the task page header's progress filler, fly-target icon, level and exp texts, and the
/// ScrollRect whose content receives the task rows.
/// </summary>
public class uiUIBirthdayOneTask: MonoBehaviour
{
    /// <summary>
    /// UIBirthdayOneTask scales Filler on X to show progress instead of setting the Image fill
    /// amount.
    /// </summary>
    public Image Filler;
	public Image Icon;
	public MyText Level;
	public MyText Exp;
	public ScrollRect ScrollArea;

    private void Awake()
    {
        Filler = transform.Find("#Top/#ProgressBar/Filler").GetComponent<Image>();
		Icon = transform.Find("#Top/#ProgressBar/Icon").GetComponent<Image>();
		Level = transform.Find("#Top/#ProgressBar/#LevelBackground/Level").GetComponent<MyText>();
		Exp = transform.Find("#Top/#ProgressBar/Exp").GetComponent<MyText>();
		ScrollArea = transform.Find("ScrollArea").GetComponent<ScrollRect>();
    }
}
