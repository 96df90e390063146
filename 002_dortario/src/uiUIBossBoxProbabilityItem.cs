/*
 * Caches the probability row's background, icon, icon button, two texts and info button by path in
 * Awake. btnBlueprintIcon sits under imgBlueprintIcon, so its path goes through the icon's node.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI操作脚本，此文件会被覆盖
/// </summary>
public class uiUIBossBoxProbabilityItem : MonoBehaviour
{
	// Attention: editor code snippet, DO NOT modify!!! 
	public UnityEngine.UI.Image imgBg;
	public UnityEngine.UI.Image imgBlueprintIcon;
	public ButtonPress btnBlueprintIcon;
	public MyText txtProbability;
	public MyText txtQualityAndNum;
	public ButtonPress btnInfo;


	void Awake(){
		imgBg = transform.Find("imgBg").GetComponent<UnityEngine.UI.Image>();
		imgBlueprintIcon = transform.Find("imgBg/imgBlueprintIcon").GetComponent<UnityEngine.UI.Image>();
		// A missing node makes GetComponent throw, since Find then returns null.
		btnBlueprintIcon = transform.Find("imgBg/imgBlueprintIcon/btnBlueprintIcon").GetComponent<ButtonPress>();
		txtProbability = transform.Find("imgBg/txtProbability").GetComponent<MyText>();
		txtQualityAndNum = transform.Find("imgBg/txtQualityAndNum").GetComponent<MyText>();
		btnInfo = transform.Find("imgBg/btnInfo").GetComponent<ButtonPress>();
	}
}
