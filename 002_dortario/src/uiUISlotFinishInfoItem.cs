/*
 * Caches the percentage text, prop icon and count text of one reward row, which
 * UISlotFinishInfoItem.InitView fills in.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISlotFinishInfoItem : MonoBehaviour
{
	public MyText procentageTxt;
	public Image propIcon;
	public MyText propCount;
	private void Awake()
	{
		procentageTxt = transform.Find("procentageTxt").GetComponent<MyText>();
		propIcon = transform.Find("propIcon").GetComponent<Image>();
		propCount = transform.Find("propCount").GetComponent<MyText>();
	}
}
