/*
 * Shows one owned-flag tile: its icon, whether it is in use, selected or locked, and a red dot on
 * an unlocked flag while IsDressedFlag reports false. The owner calls SetData with a flag id
 * before UpdateUI, because both read FlagId. Tapping an unlocked tile makes it the selected flag,
 * and tapping a locked one opens the flag detail window for it.
 */
using Dortario.Framework;
using ET;
using UnityEngine;
using UnityEngine.UI;

public class UIOwnedFlagItem : UIElement
{
    public int FlagId { get; private set; }

    [UIViewBinding] private uiUIOwnedFlagItem ui;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(Btn);
    }

    protected override void OnDestroy()
    {

    }

    public void SetData(int flagId)
    {
        FlagId = flagId;
        DrawUI();
    }

    private void DrawUI()
    {
        ImageExtention.SetSpritePath(ui.imgFlag, FlagCfgHelper.GetFlagRectIconPath(FlagId));
    }

    public void UpdateUI(bool isSelect)
    {
        bool isUsing = GameEntity.DataCtrl.Flag.GetUsingFlag() == FlagId;
        bool isUnlock = GameEntity.DataCtrl.Flag.IsFlagUnlock(FlagId);
        ui.UsingNode.SetActive(isUsing);
        ui.SelectNode.SetActive(isSelect);
        ui.LockNode.SetActive(!isUnlock);
        ui.imgLock.SetActive(!isUnlock);

        bool showRedDot = isUnlock && !GameEntity.DataCtrl.Flag.IsDressedFlag();
        ui.imgRedDot.SetActive(showRedDot);
    }

    private const string UnlockAnimName = "start";
    /// <summary>
    /// Hides the lock icon and plays the unlock animation once; when it finishes, the animation is
    /// hidden and UpdateUI redraws with the given selection.
    /// </summary>
    public void ShowUnlockFlagEffect(bool isSelect)
    {
        ui.imgLock.gameObject.SetActive(false);

        ui.UnlockAnim.gameObject.SetActive(true);
        ui.UnlockAnim.Initialize(true);
        ui.UnlockAnim.Play(UnlockAnimName)
            .OnComplete(trackEntry =>
            {
                ui.UnlockAnim.gameObject.SetActive(false);
                UpdateUI(isSelect);
            });
    }

    private void Btn()
    {
        if (GameEntity.DataCtrl.Flag.IsFlagUnlock(FlagId))
        {
            // 切换选择
            GameEntity.Flag.UISelectFlagId = FlagId;
        }
        else
        {
            // 未解锁
            GameEntity.UICtrl.OpenWindow<UIFlagDetailWindow>((win =>
            {
                win.InitView(FlagId);
            }));
        }
    }
}
