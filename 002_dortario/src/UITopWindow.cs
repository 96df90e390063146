/*
 * Declares the top bar window's view, layout constants, canvas, role-item flag and three child
 * elements.
 */
using Dortario;
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.TopWindow)]
public partial class UITopWindow : UIWindow
{
    [UIViewBinding]
    private uiUITopWindow ui;
    
    //当有 主界面子界面 打开时
    private const int Height_NoMainWindow = 290;
    //当没有 主界面子界面 打开时
    private const int Height_HasMainWindow = 387;

    // 显示角色item时候的位置
    private const int POSX_CurrencyItem_Normal = -324;
    // 未显示角色item时候的位置
    private const int POSX_CurrencyItem_NoRoleItem = -455;
    
    /// <summary>
    /// Set in OnAwake and used by SetSortingOrder.
    /// </summary>
    private Canvas canvas;

    /// <summary>
    /// Starts true, so a first ShowRoleItem(true) is a no-op.
    /// </summary>
    private bool isShowRoleItem = true;
    
    //首页货币
    private UIMainCurrencyItem uiUIMainCurrencyItem = new UIMainCurrencyItem();
    //设置按钮
    private UIMainSettingsItem uiUIMainSettingsItem = new UIMainSettingsItem();
    //领航员按钮
    private UIMainRoleItem uiUIMainRoleItem = new UIMainRoleItem();
}
