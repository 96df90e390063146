/*
 * Caches the rank promotion condition item's parts by fixed child path: the Tasks container, the
 * stone icon and count, and the experience slider with its label.
 * UIBlueprintRankPromotionConditionItem turns each child of Tasks into a task item.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class uiUIBlueprintRankPromotionConditionItem : MonoBehaviour
{
	public UnityEngine.RectTransform Tasks;
	public UnityEngine.RectTransform Stone;
	public UnityEngine.UI.Image Icon;
	public MyText Count;
	public UnityEngine.UI.Slider ExpProgress;
	public MyText ExpValue;
	void Awake()
	{
		Tasks = ((Component)transform.Find("Tasks")).GetComponent<UnityEngine.RectTransform>();
		Stone = ((Component)transform.Find("Stone")).GetComponent<UnityEngine.RectTransform>();
		Icon = ((Component)transform.Find("Stone/Icon")).GetComponent<UnityEngine.UI.Image>();
		Count = ((Component)transform.Find("Stone/Count")).GetComponent<MyText>();
		ExpProgress = ((Component)transform.Find("ExpProgress")).GetComponent<UnityEngine.UI.Slider>();
		ExpValue = ((Component)transform.Find("ExpProgress/ExpValue")).GetComponent<MyText>();
	}
}
