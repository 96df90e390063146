/*
 * Holds references to the parts of a podium slot, filled by child path in Unity's Awake: the
 * player info group with name, rank icon, Spine model and score, and the empty placeholder group.
 * Paths must match the prefab hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
public class uiUIActTerrRankTop3Item : MonoBehaviour
{
	public RectTransform tranPlayerInfo;
	public MyText txtPlayerName_MyText;
	public ContentSizeFitter txtPlayerName_ContentSizeFitter;
	public Image imgRankIcon;
	public Spine.Unity.SkeletonGraphic spineRole;
	public Image imgScoreIcon;
	public MyText txtScore;
	public RectTransform tranPlayerNone;

	#region 脚本工具生成的代码
	private void Awake()
	{
		tranPlayerInfo = transform.Find("tranPlayerInfo").GetComponent<RectTransform>();
		txtPlayerName_MyText = transform.Find("tranPlayerInfo/#nameBg/txtPlayerName").GetComponent<MyText>();
		// The name text and its size fitter sit on the same txtPlayerName child.
		txtPlayerName_ContentSizeFitter = transform.Find("tranPlayerInfo/#nameBg/txtPlayerName").GetComponent<ContentSizeFitter>();
		imgRankIcon = transform.Find("tranPlayerInfo/#nameBg/imgRankIcon").GetComponent<Image>();
		spineRole = transform.Find("tranPlayerInfo/spineRole").GetComponent<Spine.Unity.SkeletonGraphic>();
		imgScoreIcon = transform.Find("tranPlayerInfo/imgScoreIcon").GetComponent<Image>();
		txtScore = transform.Find("tranPlayerInfo/txtScore").GetComponent<MyText>();
		tranPlayerNone = transform.Find("tranPlayerNone").GetComponent<RectTransform>();
	}
	#endregion
}
