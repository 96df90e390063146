using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI操作脚本，此文件会被覆盖
/// </summary>
public class uiUIBossBoxOtherRewardItem : MonoBehaviour
{
	// Attention: editor code snippet, DO NOT modify!!! 
	public UnityEngine.UI.Image imgReward;
	/// <summary>
	/// Filled in Awake; null before the item awakes.
	/// </summary>
	public MyText txtRewardNum;


	/// <summary>
	/// Paths are relative to this item's root, so both children must sit directly under it.
	/// </summary>
	void Awake(){
		imgReward = transform.Find("imgReward").GetComponent<UnityEngine.UI.Image>();
		txtRewardNum = transform.Find("txtRewardNum").GetComponent<MyText>();
	}
}
