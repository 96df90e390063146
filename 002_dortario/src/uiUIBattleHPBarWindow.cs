/*
 * View binding for a battle HP bar window. Awake finds the name text, two sliders, the id text,
 * the turn item, the chest nodes, the skip and speed button nodes and the text effect parent, each
 * by path under the root. Child names ending in # are looked up with that character included.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

	public class uiUIBattleHPBarWindow:UnityEngine.MonoBehaviour
	{
		/// <summary>
		/// [visible]名字
		/// </summary>
		public MyText txtName;
		/// <summary>
		/// 血条
		/// </summary>
		public Slider SliderBottom;
		/// <summary>
		/// Second slider under the same #HPNode as SliderBottom.
		/// </summary>
		public Slider SliderTop;
		/// <summary>
		/// [visible]血条id显示
		/// </summary>
		public MyText txtHPBarID;

		/// <summary>
		/// UI(回合item)
		/// </summary>
		public Image UIBattleTurnItem;

		/// <summary>
		/// 宝箱节点
		/// </summary>
		public RectTransform ChestNode;
		/// <summary>
		/// Spine skeleton drawn in the UI under ChestNode.
		/// </summary>
		public Spine.Unity.SkeletonGraphic spineChest;
		public MyText txtChestCount;
		/// <summary>
		/// UI(跳过按钮)
		/// </summary>
		public RectTransform UIBattleBtnSkipItem;
		/// <summary>
		/// UI(倍速按钮)
		/// </summary>
		public RectTransform UIBattleBtnSpeedx2Item;
		/// <summary>
		/// 战斗文本提示临时父节点
		/// </summary>
		public RectTransform BattleTextEffectParent;

		/// <summary>
		/// Paths are relative to this object's transform.
		/// </summary>
		private void Awake()
		{
			txtName=transform.Find("txtName").GetComponent<MyText>();
			SliderBottom=transform.Find("#HPNode/SliderBottom").GetComponent<Slider>();
			SliderTop=transform.Find("#HPNode/SliderTop").GetComponent<Slider>();
			txtHPBarID=transform.Find("#HPNode/txtHPBarID").GetComponent<MyText>();
			UIBattleTurnItem=transform.Find("UIBattleTurnItem#").GetComponent<Image>();
			ChestNode=transform.Find("ChestNode").GetComponent<RectTransform>();
			spineChest=transform.Find("ChestNode/spineChest").GetComponent<Spine.Unity.SkeletonGraphic>();
			txtChestCount=transform.Find("ChestNode/#ChestCountBg/txtChestCount").GetComponent<MyText>();
			UIBattleBtnSkipItem=transform.Find("UIBattleBtnSkipItem#").GetComponent<RectTransform>();
			UIBattleBtnSpeedx2Item=transform.Find("UIBattleBtnSpeedx2Item#").GetComponent<RectTransform>();
			BattleTextEffectParent=transform.Find("BattleTextEffectParent").GetComponent<RectTransform>();
		}
	}
