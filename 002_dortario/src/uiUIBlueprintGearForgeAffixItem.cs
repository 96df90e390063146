/*
 * Binds the affix row's background, description, value text and arrow icon, all found under the Bg
 * child when the object awakes.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
public class uiUIBlueprintGearForgeAffixItem : MonoBehaviour
{
	public Image Bg;
	public MyText Desc;
	public MyText Value;
	public Image Arrow;

	private void Awake()
	{
		Bg = transform.Find("Bg").GetComponent<Image>();
		Desc = transform.Find("Bg/Desc").GetComponent<MyText>();
		Value = transform.Find("Bg/Value").GetComponent<MyText>();
		Arrow = transform.Find("Bg/Arrow").GetComponent<Image>();
	}
}
