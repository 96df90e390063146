/*
 * Pops up a small bubble that describes an item next to the UI element that was tapped. Each
 * InitView overload fills in the name and description, taken from a prop id, a reward item or two
 * text ids, and then places the bubble with updateBubblePos. Placement keeps the bubble on screen,
 * lifts it above the element and lines up its arrow with the element's x. A WindowAutoCloser in
 * the Tip group is attached on awake.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UICommonPropInfoBubbleWindow)]
public class UICommonPropInfoBubbleWindow : UIWindow
{
    [UIViewBinding]
    private uiUICommonPropInfoBubbleWindow ui;

    protected override async ETTask OnAwake()
    {
        //其他地方点击会关闭界面
        gameObject.AddComponent<WindowAutoCloser>().Init(UIGroupEnum.Tip, this);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(int propId, Transform propTran)
    {
        UpdatePropInfo(propId);
        updateBubblePos(propTran);
    }

    public void InitView(BaseRewardItem rewardItem, Transform propTran)
    {
        UpdateRewardInfo(rewardItem);
        updateBubblePos(propTran);
    }

    public void InitView(string nameId,string descId, Transform propTran)
    {
        // This overload passes text ids through SetTextID, while the others set the text directly.
        ui.txtPropName.SetTextID(nameId);
        ui.txtPropDesc_MyText.SetTextID(descId);
        updateBubblePos(propTran);
    }

    private void UpdatePropInfo(int propId)
    {
        var prop = BasePropDetail.Create(propId, 0);
        ui.txtPropName.SetText(prop.GetName());
        ui.txtPropDesc_MyText.SetText(prop.GetDesc());
    }

    private void UpdateRewardInfo(BaseRewardItem rewardItem)
    {
        ui.txtPropName.SetText(rewardItem.Name);
        ui.txtPropDesc_MyText.SetText(rewardItem.Desc);
    }
    

    private void updateBubblePos(Transform propTran)
    {
        //更新气泡上下左右位置
        var autoPosition = GameEntity.UICtrl.UICamera.GetUISetInsideScreenPos
            (propTran.position,ui.imgBubble_Image.rectTransform,20);
        ui.imgBubble_Image.transform.position = autoPosition;

        //最终也确定一下是否超过屏幕
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.imgBubble_Image.rectTransform);
        // The rebuild just above runs first, so this height reflects the newly set text rather
        // than the previous content.
        var imgBubbleHalfH = ui.imgBubble_Image.rectTransform.rect.height / 2;
        // propTran must be a RectTransform; any other Transform makes the cast yield null, and
        // this line then throws.
        var propTranHalfH = (propTran as RectTransform).rect.height / 2;
        var arrowH = ui.imgArrow_Image.rectTransform.rect.height;
        // Moves the bubble clear of the element. With a 200-high bubble, a 100-high element and a
        // 20-high arrow, it moves up 100 + 50 + 20 = 170 units.
        ui.imgBubble_Image.rectTransform.AddAnchoredPosY(imgBubbleHalfH + propTranHalfH + arrowH);

        //箭头位置需要对齐道具位置
        ui.imgArrow_Image.transform.SetPositionX(propTran.position.x);
    }
}

public class uiUICommonPropInfoBubbleWindow : UnityEngine.MonoBehaviour
{
	public UnityEngine.UI.Image imgBubble_Image;
	public UnityEngine.UI.VerticalLayoutGroup imgBubble_VerticalLayoutGroup;
	public MyText txtPropName;
	public MyText txtPropDesc_MyText;
	public UnityEngine.UI.ContentSizeFitter txtPropDesc_ContentSizeFitter;
	public UnityEngine.UI.Image imgArrow_Image;
	public UnityEngine.UI.LayoutElement imgArrow_LayoutElement;

	void Awake()
	{
		// Both the Image and the layout group are read from the same imgBubble node.
		this.imgBubble_Image = transform.Find("imgBubble").GetComponent<UnityEngine.UI.Image>();
		this.imgBubble_VerticalLayoutGroup = transform.Find("imgBubble").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
		this.txtPropName = transform.Find("imgBubble/txtPropName").GetComponent<MyText>();
		this.txtPropDesc_MyText = transform.Find("imgBubble/txtPropDesc").GetComponent<MyText>();
		this.txtPropDesc_ContentSizeFitter = transform.Find("imgBubble/txtPropDesc").GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.imgArrow_Image = transform.Find("imgBubble/imgArrow").GetComponent<UnityEngine.UI.Image>();
		this.imgArrow_LayoutElement = transform.Find("imgBubble/imgArrow").GetComponent<UnityEngine.UI.LayoutElement>();
	}
}
