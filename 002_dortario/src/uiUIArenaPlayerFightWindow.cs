/*
 * Holds direct references to the widgets that UIArenaPlayerFightWindow reads and writes, resolved
 * once in Awake by hierarchy path below this object. The window reaches its views only through
 * these fields, so the paths here must match the prefab layout.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;

public class uiUIArenaPlayerFightWindow : MonoBehaviour
{
	public UnityEngine.UI.Image bgNode;
	public UnityEngine.UI.Button btn_close;
	public SkeletonGraphic sg_player;
	public MyText txt_level;
	public MyText txt_name;
	public ButtonPress btnChangeName;
	/// <summary>
	/// This field and the next point at the same tf_attrTagList node, one per component the window
	/// needs.
	/// </summary>
	public HorizontalLayoutGroup tf_attrTagList_HorizontalLayoutGroup;
	public ContentSizeFitter tf_attrTagList_ContentSizeFitter;
	public UnityEngine.UI.Image img_arena_flag;
	public UnityEngine.UI.Image detailInfoNode_Image;
	public VerticalLayoutGroup detailInfoNode_VerticalLayoutGroup;
	public UnityEngine.UI.Image img_score;
	public MyText txt_score;
	public MyText txt_score_1;
	public UnityEngine.UI.Image img_rank;
	public MyText txt_rank;
	public UnityEngine.UI.Image img_map;
	public MyText txt_map;
	public UnityEngine.UI.Image img_power;
	public MyText txt_power;
	public UnityEngine.UI.Image attrInfoNode;
	public UnityEngine.UI.Button btn_attr_info;
	/// <summary>
	/// Its children, in order, become the attribute text rows.
	/// </summary>
	public RectTransform tf_attrInfo;
	public RectTransform bottomNode;
	/// <summary>
	/// Children of this grid become equipment slots 1, 2 and on, in order.
	/// </summary>
	public GridLayoutGroup tf_equipInfo;
	/// <summary>
	/// Child 0 is read as the pet slot and child 1 as the flag slot.
	/// </summary>
	public UnityEngine.UI.Image tf_petAndMedal;
	public RectTransform tf_tacticalEquip;
	public UnityEngine.UI.Image bg_reward;
	public UnityEngine.UI.Button btn_reward_1;
	public UnityEngine.UI.Button btn_reward_2;
	public UnityEngine.UI.Image img_score_big;
	public MyText txt_score_add;
	public UnityEngine.UI.Button btn_fight;

	/// <summary>
	/// Each lookup is a fixed path relative to this transform; if a node is renamed or moved, Find
	/// returns null and the GetComponent call on it throws NullReferenceException.
	/// </summary>
	private void Awake()
	{
		bgNode = transform.Find("bgNode").GetComponent<UnityEngine.UI.Image>();
		btn_close = transform.Find("bgNode/btn_close").GetComponent<UnityEngine.UI.Button>();
		sg_player = transform.Find("bgNode/#playerInfo/#playerSg/sg_player").GetComponent<SkeletonGraphic>();
		txt_level = transform.Find("bgNode/#playerInfo/#playerSg/txt_level").GetComponent<MyText>();
		txt_name = transform.Find("bgNode/#playerInfo/txt_name").GetComponent<MyText>();
		btnChangeName = transform.Find("bgNode/#playerInfo/btnChangeName").GetComponent<ButtonPress>();
		tf_attrTagList_HorizontalLayoutGroup = transform.Find("bgNode/#playerInfo/tf_attrTagList").GetComponent<HorizontalLayoutGroup>();
		tf_attrTagList_ContentSizeFitter = transform.Find("bgNode/#playerInfo/tf_attrTagList").GetComponent<ContentSizeFitter>();
		img_arena_flag = transform.Find("bgNode/#playerInfo/#arenaInfo/img_arena_flag").GetComponent<UnityEngine.UI.Image>();
		// The window toggles detailInfoNode's children by index (score, rank, then a third row),
		// so their order under this node matters.
		detailInfoNode_Image = transform.Find("bgNode/#playerInfo/#arenaInfo/detailInfoNode").GetComponent<UnityEngine.UI.Image>();
		detailInfoNode_VerticalLayoutGroup = transform.Find("bgNode/#playerInfo/#arenaInfo/detailInfoNode").GetComponent<VerticalLayoutGroup>();
		// The score, rank, map and power widgets all sit under the #txt child of detailInfoNode.
		img_score = transform.Find("bgNode/#playerInfo/#arenaInfo/detailInfoNode/#txt/img_score").GetComponent<UnityEngine.UI.Image>();
		txt_score = transform.Find("bgNode/#playerInfo/#arenaInfo/detailInfoNode/#txt/txt_score").GetComponent<MyText>();
		txt_score_1 = transform.Find("bgNode/#playerInfo/#arenaInfo/detailInfoNode/#txt/txt_score_1").GetComponent<MyText>();
		img_rank = transform.Find("bgNode/#playerInfo/#arenaInfo/detailInfoNode/#txt/img_rank").GetComponent<UnityEngine.UI.Image>();
		txt_rank = transform.Find("bgNode/#playerInfo/#arenaInfo/detailInfoNode/#txt/txt_rank").GetComponent<MyText>();
		img_map = transform.Find("bgNode/#playerInfo/#arenaInfo/detailInfoNode/#txt/img_map").GetComponent<UnityEngine.UI.Image>();
		txt_map = transform.Find("bgNode/#playerInfo/#arenaInfo/detailInfoNode/#txt/txt_map").GetComponent<MyText>();
		img_power = transform.Find("bgNode/#playerInfo/#arenaInfo/detailInfoNode/#txt/img_power").GetComponent<UnityEngine.UI.Image>();
		txt_power = transform.Find("bgNode/#playerInfo/#arenaInfo/detailInfoNode/#txt/txt_power").GetComponent<MyText>();
		attrInfoNode = transform.Find("bgNode/#playerInfo/attrInfoNode").GetComponent<UnityEngine.UI.Image>();
		btn_attr_info = transform.Find("bgNode/#playerInfo/attrInfoNode/btn_attr_info").GetComponent<UnityEngine.UI.Button>();
		tf_attrInfo = transform.Find("bgNode/#playerInfo/attrInfoNode/tf_attrInfo").GetComponent<RectTransform>();
		bottomNode = transform.Find("bgNode/#playerInfo/bottomNode").GetComponent<RectTransform>();
		tf_equipInfo = transform.Find("bgNode/#playerInfo/bottomNode/#equip/tf_equipInfo").GetComponent<GridLayoutGroup>();
		tf_petAndMedal = transform.Find("bgNode/#playerInfo/bottomNode/tf_petAndMedal").GetComponent<UnityEngine.UI.Image>();
		tf_tacticalEquip = transform.Find("bgNode/#playerInfo/bottomNode/#tacticalEquip/tf_tacticalEquip").GetComponent<RectTransform>();
		// bg_reward sits outside bgNode, so the window can show or hide the reward and fight area
		// with one toggle.
		bg_reward = transform.Find("bg_reward").GetComponent<UnityEngine.UI.Image>();
		btn_reward_1 = transform.Find("bg_reward/#reward/btn_reward_1").GetComponent<UnityEngine.UI.Button>();
		btn_reward_2 = transform.Find("bg_reward/#reward/btn_reward_2").GetComponent<UnityEngine.UI.Button>();
		img_score_big = transform.Find("bg_reward/#reward/img_score_big").GetComponent<UnityEngine.UI.Image>();
		txt_score_add = transform.Find("bg_reward/#reward/txt_score_add").GetComponent<MyText>();
		btn_fight = transform.Find("bg_reward/btn_fight").GetComponent<UnityEngine.UI.Button>();
	}
}
