/*
 * Binds the reward row prefab's child widgets by fixed hierarchy paths when Unity calls Awake, so
 * the row logic can use them; renaming or moving a child in the prefab breaks that lookup.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUICumulativePayRewardItem : MonoBehaviour
{
	public MyText descTxt;
	public HorizontalLayoutGroup content;
	public MyText txtProgress;
	public ButtonPress btnGet;
	public ButtonPress btnJump;
	public Image getNode;
	private void Awake() {
		descTxt = transform.Find("#LeftTop/descTxt").GetComponent<MyText>();
		content = transform.Find("content").GetComponent<HorizontalLayoutGroup>();
		txtProgress = transform.Find("txtProgress").GetComponent<MyText>();
		btnGet = transform.Find("btnGet").GetComponent<ButtonPress>();
		btnJump = transform.Find("btnJump").GetComponent<ButtonPress>();
		getNode = transform.Find("getNode").GetComponent<Image>();
	}
}
