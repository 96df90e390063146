using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

	public class uiUIBattleMultiEnemiesWindow:UnityEngine.MonoBehaviour
	{
		/// <summary>
		/// [visible]名字
		/// </summary>
		public MyText txtName;
		/// <summary>
		/// [visible]难度文本
		/// </summary>
		public MyText txtDifficulty;
		/// <summary>
		/// UI(回合item)
		/// </summary>
		public Image UIDungeonTurnItem;
		public RectTransform UIBattleBtnSkipItem;
		/// <summary>
		/// UI(倍速按钮)
		/// </summary>
		public RectTransform UIBattleBtnSpeedx2Item;
		/// <summary>
		/// 挑战进度条item
		/// </summary>
		public RectTransform UIBattleProgressItem;
		/// <summary>
		/// 战斗文本提示临时父节点
		/// </summary>
		public RectTransform BattleTextEffectParent;

		private void Awake()
		{
			txtName=transform.Find("txtName").GetComponent<MyText>();
			txtDifficulty=transform.Find("txtDifficulty").GetComponent<MyText>();
			UIDungeonTurnItem=transform.Find("UIDungeonTurnItem#").GetComponent<Image>();
			UIBattleBtnSkipItem=transform.Find("UIBattleBtnSkipItem#").GetComponent<RectTransform>();
			UIBattleBtnSpeedx2Item=transform.Find("UIBattleBtnSpeedx2Item#").GetComponent<RectTransform>();
			UIBattleProgressItem=transform.Find("UIBattleProgressItem#").GetComponent<RectTransform>();
			BattleTextEffectParent=transform.Find("BattleTextEffectParent").GetComponent<RectTransform>();
		}
	}
