/*
 * Finds the window's close and purchase buttons and its two count labels by hierarchy path in
 * Awake; every path starts at #BodyArea, so renaming or moving a child breaks that lookup.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

/// <summary>
///  该文件由UI编辑器自动生成
/// </summary>
public class uiUISupervisorLevelUpPropNotEnoughWindow:MonoBehaviour
{
 
public ButtonPress CloseButton;
	public MyText Count;
	public ButtonPress PurchaseButton;
	public MyText PayingCount_MyText;
	public MyContentSizeFitter PayingCount_MyContentSizeFitter;

	// 在Awake时绑定QuickFindUIAttribute特性标签的节点
 private void Awake()
    {
        CloseButton = transform.Find("#BodyArea/CloseButton").GetComponent<ButtonPress>();
		Count = transform.Find("#BodyArea/#ContentIcon/Count").GetComponent<MyText>();
		PurchaseButton = transform.Find("#BodyArea/PurchaseButton").GetComponent<ButtonPress>();
		// The price label and its size fitter come from the same PayingCount node inside the
		// purchase button.
		PayingCount_MyText = transform.Find("#BodyArea/PurchaseButton/PayingCount").GetComponent<MyText>();
		PayingCount_MyContentSizeFitter = transform.Find("#BodyArea/PurchaseButton/PayingCount").GetComponent<MyContentSizeFitter>();
    }
}
