/*
 * Holds the progress marker's view references. Awake fills each one by finding a child by path and
 * reading its component, so a renamed or moved child leaves Find returning null and GetComponent
 * throwing.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterPassItemProgress : MonoBehaviour
{
	public Image UpBar;
	public Image MidBar;
	public Image DownBar;
	public Image InactiveIcon;
	public Image ActiveIcon;
	public MyText Level;

	/// <summary>
	/// Runs before UIEasterPassItemProgress reads these fields. The icons and level text sit under
	/// "#LevelBackground", and the bars are direct children.
	/// </summary>
	private void Awake()
	{
		UpBar = transform.Find("UpBar").GetComponent<Image>();
		MidBar = transform.Find("MidBar").GetComponent<Image>();
		DownBar = transform.Find("DownBar").GetComponent<Image>();
		InactiveIcon = transform.Find("#LevelBackground/InactiveIcon").GetComponent<Image>();
		ActiveIcon = transform.Find("#LevelBackground/ActiveIcon").GetComponent<Image>();
		Level = transform.Find("#LevelBackground/Level").GetComponent<MyText>();
	}
}
