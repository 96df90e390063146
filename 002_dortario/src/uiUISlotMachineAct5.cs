/*
 * Caches the controls of the zombie slot-machine view that UISlotMachineAct5 reads through its ui
 * field; Awake finds each child by a fixed path and stores its component. UISlotMachineAct5
 * creates one zombie per child of zombieNode and reads reward positions from the children of
 * showRewardPosList.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
public class uiUISlotMachineAct5 : MonoBehaviour
{
	public RectTransform bg;
	public ButtonPress btnTip;
	public ButtonPress btnClose;
	public RectTransform showRewardPosList;
	public HorizontalLayoutGroup mulNode;
	public RectTransform BtnStartRaffle;
	public RectTransform zombieNode;
	public RectTransform chestNode;
	public Image chestMask;
	public SkeletonGraphic chestSpine;
	public SkeletonGraphic bombSpine;
	public SkeletonGraphic weaponSpine;
	public HorizontalLayoutGroup extraReward;
	public MyText txtExtraRewardCount;
	public Image notClick;
	/// <summary>
	/// 控件初始化
	/// </summary>
	private void Awake()
	{
		// A missing object makes Find return null and the chained GetComponent throw; '#' is a
		// literal character in these names.
		bg = transform.Find("#/bg").GetComponent<RectTransform>();
		btnTip = transform.Find("#/#topNode/#title/btnTip").GetComponent<ButtonPress>();
		btnClose = transform.Find("#/#topNode/btnClose").GetComponent<ButtonPress>();
		showRewardPosList = transform.Find("#/#bottomNode/showRewardPosList").GetComponent<RectTransform>();
		mulNode = transform.Find("#/#bottomNode/mulNode").GetComponent<HorizontalLayoutGroup>();
		BtnStartRaffle = transform.Find("#/#bottomNode/BtnStartRaffle#").GetComponent<RectTransform>();
		zombieNode = transform.Find("#/#midNode/zombieNode#").GetComponent<RectTransform>();
		chestNode = transform.Find("#/chestNode").GetComponent<RectTransform>();
		chestMask = transform.Find("#/chestNode/chestMask").GetComponent<Image>();
		chestSpine = transform.Find("#/chestNode/chestSpine").GetComponent<Spine.Unity.SkeletonGraphic>();
		bombSpine = transform.Find("#/#spineNode/bombSpine").GetComponent<Spine.Unity.SkeletonGraphic>();
		weaponSpine = transform.Find("#/#spineNode/weaponSpine").GetComponent<Spine.Unity.SkeletonGraphic>();
		extraReward = transform.Find("#/extraReward").GetComponent<HorizontalLayoutGroup>();
		txtExtraRewardCount = transform.Find("#/extraReward/txtExtraRewardCount").GetComponent<MyText>();
		// Looked up directly under the root, outside the "#" subtree; UISlotMachineAct5 shows it
		// during weapon swaps and draws.
		notClick = transform.Find("notClick").GetComponent<Image>();
	}
}
