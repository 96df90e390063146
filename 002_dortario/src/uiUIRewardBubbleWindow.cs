/*
 * Looks up the bubble window's child components by path in Awake. Three components come from the
 * Bg child, and the layout group on Bg/RewardParents is the parent that receives created bubble
 * items.
 */
using UnityEngine;
using ET;
using UnityEngine.UI;
using UnityEngine.U2D;

public class uiUIRewardBubbleWindow : MonoBehaviour
{
	public Image Bg_Image ;
	public HorizontalLayoutGroup Bg_HorizontalLayoutGroup ;
	public ContentSizeFitter Bg_ContentSizeFitter ;
	public HorizontalLayoutGroup RewardParents ;

	private void Awake() 
	{
		Bg_Image = transform.Find("Bg").GetComponent<Image>();
		Bg_HorizontalLayoutGroup = transform.Find("Bg").GetComponent<HorizontalLayoutGroup>();
		Bg_ContentSizeFitter = transform.Find("Bg").GetComponent<ContentSizeFitter>();
		RewardParents = transform.Find("Bg/RewardParents").GetComponent<HorizontalLayoutGroup>();
	}
}
