/*
 * On Awake, resolves the progress track's children: the node and bar containers with their layout
 * groups, plus the boss and arrow marker images.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBattleProgressItem: MonoBehaviour
{
	public HorizontalLayoutGroup NodeParents;
	public GridLayoutGroup BarParents;
	public Image imgBoss;
	public Image imgArrow;

	private void Awake()
	{
		NodeParents = transform.Find("NodeParents").GetComponent<HorizontalLayoutGroup>();
		BarParents = transform.Find("BarParents").GetComponent<GridLayoutGroup>();
		imgBoss = transform.Find("imgBoss").GetComponent<Image>();
		imgArrow = transform.Find("imgArrow").GetComponent<Image>();
	}
}
