/*
 * Finds the decompose result window's reward row, experience text, stone icon, stone count and
 * confirm button by child path on Awake. StoneCount sits under Stone, so hiding Stone hides the
 * count too.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
public class uiUIBlueprintGearDecomposeResultWindow : MonoBehaviour
{
	public HorizontalLayoutGroup Props;
	public MyText ExpCount;
	public Image Stone;
	public MyText StoneCount;
	public ButtonPress ConfirmBtn;

	private void Awake()
	{
		Props = transform.Find("Props").GetComponent<HorizontalLayoutGroup>();
		ExpCount = transform.Find("Props/#Exp/ExpCount").GetComponent<MyText>();
		Stone = transform.Find("Props/Stone").GetComponent<Image>();
		StoneCount = transform.Find("Props/Stone/StoneCount").GetComponent<MyText>();
		ConfirmBtn = transform.Find("ConfirmBtn").GetComponent<ButtonPress>();
	}
}
