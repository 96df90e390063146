/*
 * Holds the gear affix row's two state containers, plus the quality image and the description and
 * value texts inside the fixed-affix container.
 */
using ET;
using UnityEngine;
using UnityEngine.UI;

public class uiUIGearAffixItem:UnityEngine.MonoBehaviour
{
	public RectTransform tranIsRandom;
	public RectTransform tranNotRandom;
	public Image imgAffixQuality;
	public MyText txtAffixDesc;
	public MyText txtAffixValue;

	private void Awake()
	{
		tranIsRandom = transform.Find("tranIsRandom").GetComponent<RectTransform>();
		tranNotRandom = transform.Find("tranNotRandom").GetComponent<RectTransform>();
		// The quality image and both texts sit under tranNotRandom, so they disappear together
		// when the random state is shown.
		imgAffixQuality = transform.Find("tranNotRandom/imgAffixQuality").GetComponent<Image>();
		txtAffixDesc = transform.Find("tranNotRandom/txtAffixDesc").GetComponent<MyText>();
		txtAffixValue = transform.Find("tranNotRandom/txtAffixValue").GetComponent<MyText>();
	}
}
