/*
 * Shows the activity pass instruction panel: five instruction images with descriptions, linked by
 * four arrows, all filled from the current pass's config. Content is always read for
 * GameEntity.ActivityPassAct.CurPassId through the passID property. Each time the window is about
 * to show, OnBeforeShow refreshes the title, descriptions and images and shrinks every image and
 * arrow to zero. It then builds a DOTween sequence that pops them in one after another, and keeps
 * that sequence in a field so the next showing can kill it first.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(232)]
public class UIActivityPassActInstructionWindow : UIWindow
{
    [UIViewBinding] private uiUIActivityPassActInstructionWindow ui;
    /// <summary>
    /// Pop-in animation from the last OnBeforeShow; it is killed before a new one is built, so two
    /// sequences never drive the same scales at once.
    /// </summary>
    private Sequence sequence;
    private int passID => GameEntity.ActivityPassAct.CurPassId;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// Refreshes texts and sprites for the current pass without resetting scales or playing the
    /// pop-in animation.
    /// </summary>
    public void InitView(int passID)
    {
        UpdateTitle();
        UpdateDesc();
        UpdateVIPIcon();
        UpdatePropsIcon();
        UpdatePassInfoPic();
    }

    protected override ETTask OnBeforeShow(object[] args)
    {
        sequence?.Kill();

        UpdateTitle();
        UpdateDesc();
        UpdateVIPIcon();
        UpdatePropsIcon();
        UpdatePassInfoPic();
        
        // Every piece starts at zero scale so the sequence can grow it from nothing; UpArrow is a
        // child of Instruction3 and grows along with it.
        ui.Instruction1.rectTransform.localScale=Vector3.zero;
        ui.Instruction2.rectTransform.localScale=Vector3.zero;
        ui.Instruction3.rectTransform.localScale=Vector3.zero;
        ui.Instruction4.rectTransform.localScale=Vector3.zero;
        ui.Instruction5.rectTransform.localScale=Vector3.zero;
        
        ui.Arrow1.rectTransform.localScale=Vector3.zero;
        ui.Arrow2.rectTransform.localScale=Vector3.zero;
        ui.Arrow3.rectTransform.localScale=Vector3.zero;
        ui.Arrow4.rectTransform.localScale=Vector3.zero;
        // Appended tweens run one after another: each instruction overshoots to 1.1 in 0.3 s and
        // settles to 1 in 0.1 s, then the next arrow grows in 0.3 s. Five instructions and four
        // arrows take 5 × 0.4 + 4 × 0.3 = 3.2 seconds.
        sequence=DOTween.Sequence()
                        .Append(ui.Instruction1.rectTransform.DOScale(1.1f, 0.3f))
                        .Append(ui.Instruction1.rectTransform.DOScale(1f, 0.1f))
                        .Append(ui.Arrow1.rectTransform.DOScale(1f, 0.3f))
                        .Append(ui.Instruction2.rectTransform.DOScale(1.1f, 0.3f))                        
                        .Append(ui.Instruction2.rectTransform.DOScale(1f, 0.1f))
                        .Append(ui.Arrow2.rectTransform.DOScale(1f, 0.3f))
                        .Append(ui.Instruction3.rectTransform.DOScale(1.1f, 0.3f))                        
                        .Append(ui.Instruction3.rectTransform.DOScale(1f, 0.1f))
                        .Append(ui.Arrow3.rectTransform.DOScale(1f, 0.3f))
                        .Append(ui.Instruction4.rectTransform.DOScale(1.1f, 0.3f))                        
                        .Append(ui.Instruction4.rectTransform.DOScale(1f, 0.1f))
                        .Append(ui.Arrow4.rectTransform.DOScale(1f, 0.3f))
                        .Append(ui.Instruction5.rectTransform.DOScale(1.1f, 0.3f))                        
                        .Append(ui.Instruction5.rectTransform.DOScale(1f, 0.1f));
        return base.OnBeforeShow(args);
    }

    private void UpdateTitle()
    {
        // The collection name from config is passed as a text id here, so the title component
        // resolves it itself.
        ui.txtTitle.SetTextID($"{ActivityPassActCfgHelper.GetActivityPassCollectionName(passID)}");
    }

    private void UpdateDesc()
    {
        // The same name key is resolved to a string first, because all five description texts take
        // it as a format argument.
        string titleName = GameEntity.LanguageCtrl.GetById($"{ActivityPassActCfgHelper.GetActivityPassCollectionName(passID)}");
        ui.Description1.SetTextID("ActivePass_18", titleName);
        ui.Description2.SetTextID("ActivePass_19", titleName);
        ui.Description3.SetTextID("ActivePass_20", titleName);
        ui.Description4.SetTextID("ActivePass_21", titleName);
        ui.Description5.SetTextID("ActivePass_22", titleName);
    }

    private void UpdatePassInfoPic()
    {
        ui.Instruction1.SetSpritePath($"{ActivityPassActCfgHelper.GetActivityPassInfoPicPath(passID)}");
    }

    private void UpdateVIPIcon()
    {
        // Badge selection matches UpdateVIPIconAndBorder in the award item: one sprite outside the
        // activity scene, another inside it.
        if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene)
            ui.Instruction5.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Passport01.png");
        else
            ui.Instruction5.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Passport02.png");
    }

    private void UpdatePropsIcon()
    {
        // Instruction2 shows the collection's single icon and Instruction3 shows its pile icon,
        // both from the pass config.
        string propIconPath = ActivityPassActCfgHelper.GetActivityPassCollectionIconPath(passID);
        string propPilePicPath = ActivityPassActCfgHelper.GetActivityPassCollectionPileIconPath(passID);

        ui.Instruction2.SetSpritePath(propIconPath);
        ui.Instruction3.SetSpritePath(propPilePicPath);
    }
    
}
