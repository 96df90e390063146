/*
 * Drives a store card for one fixed product. On awake it binds the background and the detail
 * button to open a detail window, binds the main button to buy the product, and then awaits
 * creation of a nested reward group item. RefreshUI hides the card while packActive is false. Past
 * that check, it fills the target level, local price and reward icons from the product config.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ET;
using Dortario.Framework;


public class UIStoreSholveUpgradePackItem : UIElement
{
        [UIViewBinding] private uiUIStoreSholveUpgradePackItem ui;

        private UIStorePropGroupItem propGroupItem;
   
        protected override async ETTask OnAwake()
        {
          ui.Bg.AddListener(OnDetailBtnClick);
          ui.DetailBtn.AddListener(OnDetailBtnClick);
          ui.Btn.AddListener(OnBtnClick);
            
          await Init();
        }

        protected override void OnDestroy()
        {
            
        }


        async ETTask Init()
        {
            
            // The nested item is built on the layout group's object and must finish Awake before
            // RefreshUI uses it.
            propGroupItem = new UIStorePropGroupItem();
            await propGroupItem.Awake(ui.UIStorePropGroupItem.gameObject);

        }   
  
       
public void RefreshUI()
{
    bool packActive =false;
    ui.gameObject.SetActive(packActive);
    if(!packActive){
        return;
        
    }
    Data_StoreCombination_Sholve combination = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Sholve>(StoreProductEnum.ws_sholveupgrade);
    int upLvStage = StoreCfgHelper.GetCurrSholveUpgradePackStage();
    // The target level is the current level plus the increment for this stage: at level 20 with
    // UpLevel[stage] of 5, the card shows 25.
    int endLv = GameEntity.DataCtrl.PlayerData.GetLv() + combination.UpLevel[upLvStage];
    ui.EndLv.SetText(GameEntity.LanguageCtrl.GetById("StoreSonDesc_5",endLv));
    ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_sholveupgrade));
    propGroupItem.RefreshUI(combination.RewardsId,combination.RewardsCount,"#D99871",116).Coroutine();
}
        
        private void OnDetailBtnClick()
        {
                    
              GameEntity.UICtrl.OpenWindow<UISholveUpgradePushPackWindow>();
        }
      
        private void OnBtnClick()
        {
            GameEntity.Store.Buy(StoreProductEnum.ws_sholveupgrade);
        }

}
