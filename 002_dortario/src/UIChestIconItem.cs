/*
 * Shows one selectable prop icon with its count. The selected id is kept on the open
 * UIOpenChestSelectWindow and not in this item, so all icon items read and write one shared
 * selection. OnAwake wires the select button. InitView then stores the id and draws the icon,
 * count, highlight and scale. A click writes the stored id back as the selection.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class UIChestIconItem : UIElement
{
    #region 模板方法
    [UIViewBinding] private uiUIChestIconItem ui;
    private int m_chestId;

    /// <summary>
    /// Both accessors look up the open UIOpenChestSelectWindow on every call, so they rely on that
    /// window being open whenever this item is drawn or clicked.
    /// </summary>
    public int SelectChestId
    {
        get
        {
            return GameEntity.UICtrl.GetOpenWindow<UIOpenChestSelectWindow>().SelectChestId;
        }
        set
        {
            GameEntity.UICtrl.GetOpenWindow<UIOpenChestSelectWindow>().SelectChestId = value;
        }
    }

    protected override async ETTask OnAwake()
    {
        ui.btnSelect.AddListener(onClickSelect);
    }
    protected override void OnDestroy()
    {
    }
    #endregion
    
    public void InitView(int chestId, double count)
    {
        m_chestId = chestId;
        var prefabPath = GamePropCfgHelper.GetPropsIconPath(chestId);
        
        ui.imgChestIcon.SetSpritePath(prefabPath);
        ui.imgSelect_Image.SetSpritePath(prefabPath);
        ui.txtChestNum.SetText(count.ToString());
        // The highlight is only decided when InitView runs. Setting SelectChestId on a click does
        // not by itself redraw this or other items.
        ui.imgSelect_Image.SetActive(chestId == SelectChestId);
        // PropChest items are drawn at 85% size and every other prop type at full size. Both the
        // icon and the highlight image get the same scale so they stay aligned.
        float scale = GamePropCfgHelper.GetPropType(chestId) == GamePropsTypeEnum.PropChest ? 0.85f : 1f;
        ui.imgChestIcon.transform.localScale = Vector3.one * scale;
        ui.imgSelect_Image.transform.localScale = Vector3.one * scale;
    }

    private void onClickSelect()
    {
        SelectChestId = m_chestId;
    }
}


/// <summary>
/// Finds the icon item's child components by path under its own transform when Unity calls Awake.
/// </summary>
public class uiUIChestIconItem : MonoBehaviour
{
    public UnityEngine.UI.Image imgSelect_Image;
    public Coffee.UIEffects.UIEffect imgSelect_UIEffect;
    public Coffee.UIEffects.UIShadow imgSelect_UIShadow;
    public UnityEngine.UI.Image imgChestIcon;
    public MyText txtChestNum;
    public ButtonPress btnSelect;

    void Awake()
    {
        var tmpRectTransform = transform;
        // Three fields come from the same "imgSelect" child, one per component type.
        imgSelect_Image = tmpRectTransform.Find("imgSelect").GetComponent<UnityEngine.UI.Image>();
        imgSelect_UIEffect = tmpRectTransform.Find("imgSelect").GetComponent<Coffee.UIEffects.UIEffect>();
        imgSelect_UIShadow = tmpRectTransform.Find("imgSelect").GetComponent<Coffee.UIEffects.UIShadow>();
        imgChestIcon = tmpRectTransform.Find("imgChestIcon").GetComponent<UnityEngine.UI.Image>();
        txtChestNum = tmpRectTransform.Find("#/txtChestNum").GetComponent<MyText>();
        btnSelect = tmpRectTransform.Find("btnSelect").GetComponent<ButtonPress>();
    }
}
