/*
 * Looks up the entrance window's description and the Container by path in Awake.
 * UIDungeonEntranceWindow creates its rows under that Container.
 */
using UnityEngine.UI;
using UnityEngine;
using Dortario.Game;
using Spine.Unity;
using DG.Tweening;

public class uiUIDungeonEntranceWindow: MonoBehaviour
{
	public MyText Description;
	public VerticalLayoutGroup Container;

	void Awake()
	{
		Description = transform.Find("Description").GetComponent<MyText>();
		Container = transform.Find("#Center/#ScrollArea/#VisibleArea/Container#").GetComponent<VerticalLayoutGroup>();
	}
}
