/*
 * Shows one flag's details with an unlock button priced in diamonds. InitView stores the flag id,
 * hands it to the two child items, then redraws them and the window's own unlock section. Whether
 * the flag is unlocked is read from flag data each time it is used, so it is never cached here.
 * Pressing unlock spends diamonds and asks the flag system to unlock the flag. A Flag_Unlock event
 * that names this same flag then closes the window.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(34)]
public class UIFlagDetailWindow : UIWindow
{
   [UIViewBinding] private uiUIFlagDetailWindow ui;
   
   private UIFlagShortInfo2Item uiUIFlagShortInfo2Item = new UIFlagShortInfo2Item(); 
   private UIFlagDetailInfoItem uiUIFlagDetailInfoItem = new UIFlagDetailInfoItem(); 
   
   /// <summary>
   /// Heights for MainContent: the shorter one once the flag is unlocked and the button is hidden,
   /// the taller one while the flag is still locked.
   /// </summary>
   private const float Height_Unlock = 760;
   private const float Height_Lock = 960;
   
   private int flagId;
   
   private Text2DOutline txtUpgradeOutLine;

   private bool isFlagUnlock => GameEntity.DataCtrl.Flag.IsFlagUnlock(flagId);

   protected override async ETTask OnAwake()
   {
      txtUpgradeOutLine = ui.txtUpgradeNeed.GetComponent<Text2DOutline>();
      
      // Both child items are started with Coroutine, so this OnAwake does not wait for their Awake
      // to finish.
      uiUIFlagShortInfo2Item.Awake(ui.uiUIFlagShortInfo2Item).Coroutine();
      uiUIFlagDetailInfoItem.Awake(ui.uiUIFlagDetailInfoItem).Coroutine();
      
      ui.BtnUnlock.AddListener(BtnUnlock);
      ui.BtnClose.AddListener(ToCloseWindow);
   }
   
   protected override void OnDestroy()
   {
      uiUIFlagDetailInfoItem.Destroy();
      uiUIFlagShortInfo2Item.Destroy();
   }

   public void InitView(int flagId)
   {
      this.flagId = flagId;
      uiUIFlagShortInfo2Item.SetData(this.flagId);
      uiUIFlagDetailInfoItem.SetData(this.flagId);
      UpdateUI();
   }

   private void UpdateUI()
   {
      uiUIFlagShortInfo2Item.UpdateUI();
      uiUIFlagDetailInfoItem.UpdateUI();

      UpdateFlagUnlockUI();
      UpdateHeight();
   }

   private void UpdateFlagUnlockUI()
   {
      // The price and its colors below are still set while the button is hidden, unless the flag
      // has no config.
      ui.BtnUnlock.SetActive(!isFlagUnlock);
      Data_Flag flagCfg = FlagCfgHelper.GetFlagCfg(flagId);
      if (flagCfg == null) return;
      
      ui.txtUpgradeNeed.SetCurrencyCountText(flagCfg.UnlockNeedGem);
      // The gray styling only signals a shortfall and the button can still be pressed; BtnUnlock
      // unlocks only when CostProps returns true.
      if (!GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, flagCfg.UnlockNeedGem))
      {
         UIHelper.SetBtnToColor(ui.BtnUnlock, ButtonColor.Gray);
         UIHelper.SetText2DOutlineColorGray(txtUpgradeOutLine);
      }
      else
      {
         UIHelper.ResetBtnColor(ui.BtnUnlock);
         UIHelper.ResetText2DOutlineColor(txtUpgradeOutLine);
      }
   }
   

   private void UpdateHeight()
   {
      (ui.MainContent.transform as RectTransform).SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, isFlagUnlock ? Height_Unlock : Height_Lock);
   }

   private void BtnUnlock()
   {
      double needGem = FlagCfgHelper.GetUnlockNeedGem(flagId);
      if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, needGem))
         GameEntity.Flag.UnlockFlag(flagId);
   }

   [EventBinding("Flag_Unlock")]
   private void OnFlagUnlock(BaseEventArgs args)
   {
      EventArgsOne<int> eventArgs = args as EventArgsOne<int>;
      if (eventArgs != null && eventArgs.param1 == flagId)
      {
         ToCloseWindow();
      }
   }
   
   [EventBinding("Flag_Unlock_Batch")]
   private void OnFlagUnlockBatch(BaseEventArgs args)
   {
      // Refreshes only the unlock button's visibility and price colors, not the child items or the
      // panel height.
      UpdateFlagUnlockUI();
   }
}
