/*
 * Shows one attribute row in the fusion preview: a localized name with a colon, the current value
 * and the value after fusion, each formatted by the attribute config for its attribute type.
 */
using Dortario.PB;
using Dortario.Framework;
using MoreMountains.Feedbacks;
using UnityEngine;
using UnityEngine.UI;
using ET;
using UnityEngine.Events;

/// <summary>
/// 融合显示属性
/// </summary>
public class UIPetFuseAttrItem : UIElement
{
	#region 交互
	[UIViewBinding]
	private uiUIPetFuseAttrItem ui;
	protected override async ETTask OnAwake()
	{

	}
	protected override void OnDestroy()
	{

	}
	#endregion

	/// <summary>
	/// The same formatter runs on both values, so current and after-fusion values share units and
	/// style for one attribute type.
	/// </summary>
	public void RefreshUI(BattleAttributeEnum attrType, double currValue, double nextValue)
	{
		string attrName = BattleAttributeCfgHelper.GetAttrName(attrType);
		string attrCurrValueStr = BattleAttributeCfgHelper.GetValueStr(attrType, currValue);
		string attrNextValueStr = BattleAttributeCfgHelper.GetValueStr(attrType, nextValue);
		ui.AttrName.SetText($"{attrName}：");
		ui.CurrValue.SetText($"{attrCurrValueStr}");
		ui.AfterValue.SetText($"{attrNextValueStr}");
	}
}
public class uiUIPetFuseAttrItem : MonoBehaviour
{
	public MyText AttrName;
	public MyText CurrValue;
	public MyText AfterValue;

	private void Awake()
	{
		AttrName = this.transform.Find("AttrName").GetComponent<MyText>();
		CurrValue = this.transform.Find("CurrValue").GetComponent<MyText>();
		AfterValue = this.transform.Find("AfterValue").GetComponent<MyText>();
	}
}
