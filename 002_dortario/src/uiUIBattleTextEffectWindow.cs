/*
 * On Awake, finds the text-effect item's RectTransform under the #mask child.
 */
using UnityEngine;

public class uiUIBattleTextEffectWindow: MonoBehaviour
{
	public RectTransform tf_battleTextEffectItem;

	private void Awake()
	{
		tf_battleTextEffectItem = transform.Find("#mask/tf_battleTextEffectItem").GetComponent<RectTransform>();
	}
}
