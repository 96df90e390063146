/*
 * Binds the common-draw info window's parts when Unity runs Awake: the close button, the level
 * text with its two arrows, and one rate text per rarity. Each is found by a path relative to this
 * transform. A path missing from the prefab makes Find return null, and GetComponent then throws a
 * NullReferenceException.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISupervisorCommonDrawInfoWindow : MonoBehaviour
{
	public ButtonPress CloseBtn;
	public MyText Level;
	public ButtonPress LeftBtn;
	public ButtonPress RightBtn;
	public MyText RareRate;
	public MyText EpicRate;
	public MyText LegendaryRate;
	public MyText MythicalRate;

    private void Awake()
    {
		var tempCloseBtn = base.transform.Find("#BG/CloseBtn");
		CloseBtn = tempCloseBtn.GetComponent<ButtonPress>();

		// The arrows share the #LevelBG node with the level text; each rarity text sits under its
		// own node.
		Level = base.transform.Find("#BG/#LevelBG/Level").GetComponent<MyText>();

		var tempLeftBtn = base.transform.Find("#BG/#LevelBG/LeftBtn");
		LeftBtn = tempLeftBtn.GetComponent<ButtonPress>();

		var tempRightBtn = base.transform.Find("#BG/#LevelBG/RightBtn");
		RightBtn = tempRightBtn.GetComponent<ButtonPress>();

		var tempRareRate = base.transform.Find("#BG/#Rare/RareRate");
		RareRate = tempRareRate.GetComponent<MyText>();

		var tempEpicRate = base.transform.Find("#BG/#Epic/EpicRate");
		EpicRate = tempEpicRate.GetComponent<MyText>();

		var tempLegendaryRate = base.transform.Find("#BG/#Legendary/LegendaryRate");
		LegendaryRate = tempLegendaryRate.GetComponent<MyText>();

		var tempMythicalRate = base.transform.Find("#BG/#Mythical/MythicalRate");
		MythicalRate = tempMythicalRate.GetComponent<MyText>();

    }
}
