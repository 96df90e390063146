/*
 * Shows the forge result after a gear bag level-up: before showing, it writes the old and new
 * levels, and once shown it plays the start_forge Spine animation and closes itself when that
 * finishes.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine;
using UnityEngine;

[UIWindowConfigBinding((int)UIWindowEnum.ActionResultBlueprint)] //装备升级是这个类型
public class UIGearBagCompleteWindow : UIWindow
{
    #region Property

    [UIViewBinding] private uiUIGearBagCompleteWindow ui;

    #endregion

    #region Init

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        InitGearBagLv();
    }

    #endregion

    protected override async ETTask OnAfterShow(object[] args)
    {
        PlayAnim();
    }

    private void InitGearBagLv()
    {
        // GetLv already returns the upgraded level, so a value of 5 displays Lv.4 going to Lv.5.
        var curLv = GameEntity.DataCtrl.Blueprint.GetLv();//升级后自动加1
        this.ui.curLvTxt_MyText.SetText($"Lv.{curLv - 1}");
        this.ui.nextLv_MyText.SetText($"Lv.{curLv}");
    }

    private void PlayAnim()
    {
        this.ui.spine.Play("start_forge").OnComplete(a =>
        {   
            ToCloseWindow();
        });
    }
}
