// Is UI Prefab

using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Caches one task row's title, progress filler and text, reward slot container, and claim and jump
/// buttons.
/// </summary>
public class uiUIBirthdayOneTaskItem: MonoBehaviour
{
    public MyText Title;
	/// <summary>
	/// The row scales Filler on X to the task's progress percent.
	/// </summary>
	public Image Filler;
	public MyText ProgressText;
	/// <summary>
	/// Content is typed as a HorizontalLayoutGroup; reward slots are created under its transform
	/// and laid out in a row.
	/// </summary>
	public HorizontalLayoutGroup Content;
	public ButtonPress ClaimButton;
	public Image ClaimedMark;
	public ButtonPress JumpButton;

    private void Awake()
    {
        Title = transform.Find("#Background/#Top/Title").GetComponent<MyText>();
		Filler = transform.Find("#Background/#Top/#ProgressBar/Filler").GetComponent<Image>();
		ProgressText = transform.Find("#Background/#Top/#ProgressBar/ProgressText").GetComponent<MyText>();
		Content = transform.Find("#Background/#Center/Content").GetComponent<HorizontalLayoutGroup>();
		ClaimButton = transform.Find("#Background/#Center/ClaimButton").GetComponent<ButtonPress>();
		// ClaimedMark is a child of ClaimButton; UIBirthdayOneTaskItem moves it beside the button.
		ClaimedMark = transform.Find("#Background/#Center/ClaimButton/ClaimedMark").GetComponent<Image>();
		JumpButton = transform.Find("#Background/#Center/JumpButton").GetComponent<ButtonPress>();
    }
}
