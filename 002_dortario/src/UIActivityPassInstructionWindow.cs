/*
 * Fills and animates the activity pass instruction window, registered as window 209. It sets a
 * title, a pass picture, two collection icons and a passport badge from the current pass id, then
 * plays a chained pop-in of five instruction images and four arrows between them. OnBeforeShow
 * repeats the fill and restarts the animation on every show, killing the previous sequence first.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using DG.Tweening;

[UIWindowConfigBinding(209)]
public class UIActivityPassInstructionWindow : UIWindow
{
    [UIViewBinding] private uiUIActivityPassInstructionWindow ui;

    /// <summary>
    /// Read from the shared pass data on each access, so every Update method uses the current pass.
    /// </summary>
    private int passID => GameEntity.DataCtrl.ActivityPass.CurPassId;

    /// <summary>
    /// Kept so a new show can kill an animation that is still running before starting another.
    /// </summary>
    private Sequence sequence;
    protected override async ETTask OnAwake()
    {
        
    }

    protected override void OnDestroy()
    {
        
    }

    public void InitView(int passID)
    {
        UpdateTitle();
        UpdateVIPIcon();
        UpdatePropsIcon();
        UpdatePassInfoPic();
    }

    protected override ETTask OnBeforeShow(object[] args)
    {
        // Killing first stops an unfinished earlier sequence from scaling the same images
        // alongside the new one.
        sequence?.Kill();
        UpdateTitle();
        UpdateVIPIcon();
        UpdatePropsIcon();
        UpdatePassInfoPic();

        // Every image and arrow starts at zero scale so it appears only when the sequence reaches
        // it.
        ui.Instruction1.rectTransform.localScale = Vector3.zero;
        ui.Instruction2.rectTransform.localScale = Vector3.zero;
        ui.Instruction3.rectTransform.localScale = Vector3.zero;
        ui.Instruction4.rectTransform.localScale = Vector3.zero;
        ui.Instruction5.rectTransform.localScale = Vector3.zero;
        
        ui.Arrow1.rectTransform.localScale = Vector3.zero;
        ui.Arrow2.rectTransform.localScale = Vector3.zero;
        ui.Arrow3.rectTransform.localScale = Vector3.zero;
        ui.Arrow4.rectTransform.localScale = Vector3.zero;
        
        // Each instruction overshoots to 1.1 in 0.3 s, settles to 1 in 0.1 s, then its following
        // arrow grows in 0.3 s. The fifth instruction has no arrow, so the whole run takes 4 × 0.7
        // + 0.4 = 3.2 s.
        sequence = DOTween.Sequence()
            .Append(ui.Instruction1.rectTransform.DOScale(1.1f,0.3f))
            .Append(ui.Instruction1.rectTransform.DOScale(1f,0.1f))
            .Append(ui.Arrow1.rectTransform.DOScale(1f,0.3f))
            
            .Append(ui.Instruction2.rectTransform.DOScale(1.1f,0.3f))
            .Append(ui.Instruction2.rectTransform.DOScale(1f,0.1f))
            .Append(ui.Arrow2.rectTransform.DOScale(1f,0.3f))
            
            .Append(ui.Instruction3.rectTransform.DOScale(1.1f,0.3f))
            .Append(ui.Instruction3.rectTransform.DOScale(1f,0.1f))
            .Append(ui.Arrow3.rectTransform.DOScale(1f,0.3f))
            
            .Append(ui.Instruction4.rectTransform.DOScale(1.1f,0.3f))
            .Append(ui.Instruction4.rectTransform.DOScale(1f,0.1f))
            .Append(ui.Arrow4.rectTransform.DOScale(1f,0.3f))
            
            .Append(ui.Instruction5.rectTransform.DOScale(1.1f,0.3f))
            .Append(ui.Instruction5.rectTransform.DOScale(1f,0.1f));
        return base.OnBeforeShow(args);
    }

    /// <summary>
    /// Title 是收藏品名字
    /// </summary>
    private void UpdateTitle()
    {
        // The text id comes from the pass config for the current pass, and the passID parameter of
        // InitView is not consulted here.
        ui.txtTitle.SetTextID(ActivityPassCfgHelper.GetActivityPassCollectionName(passID));
    }

    /// <summary>
    /// Instruction1 是通行证一张展示图
    /// </summary>
    private void UpdatePassInfoPic()
    {
        ui.Instruction1.SetSpritePath(ActivityPassCfgHelper.GetActivityPassInfoPicPath(passID));
    }
    
    /// <summary>
    /// Instruction5 通行证标识
    /// </summary>
    private void UpdateVIPIcon()
    {
        // This is the same badge choice the award cells make: one passport sprite outside the
        // activity scene and another inside it.
        if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene)
            ui.Instruction5.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Passport01.png");
        else
            ui.Instruction5.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Passport02.png");
    }

    /// <summary>
    /// Instruction2 和 Instruction3 是把手和收藏品的ICON
    /// </summary>
    private void UpdatePropsIcon()
    {
        // Instruction2 takes the collection icon and Instruction3 the pile icon, both looked up by
        // the current pass id.
        var handlePath = ActivityPassCfgHelper.GetActivityPassCollectionIconPath(passID);
        var collectionPath = ActivityPassCfgHelper.GetActivityPassCollectionPileIconPath(passID);
        ui.Instruction2.SetSpritePath(handlePath);
        ui.Instruction3.SetSpritePath(collectionPath);
    }
}
