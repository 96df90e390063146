using ET;
using Dortario.Framework;
using UnityEngine;

	/// <summary>
    ///  宠物界面骨头道具信息
    /// </summary>
    public class UIPetPropItem : UIElement
    {
        [UIViewBinding] private uiUIPetPropItem ui;
        
        protected override async ETTask OnAwake()
        {
            #if !MIVIREN_USE_IAP
            ui.AddPropBtn.gameObject.SetActive(false);
            #endif
            ui.AddPropBtn.onClick.AddListener(OnAddPropBtnClick);
            RefreshUI();
        }

        protected override void OnDestroy()
        {

        }

        private void RefreshUI()
        {
            ui.PropIcon.SetPropSprite(PropsIdEnum.PetBone);
            RefreshBoneCount();
        }

        [EventBinding("Event_PetBone_Change")]
        private void OnBoneCountChange(BaseEventArgs args)
        {
            RefreshBoneCount();
        }

        private void RefreshBoneCount()
        {
            ui.PropCount.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount((int)PropsIdEnum.PetBone));
        }

        void OnAddPropBtnClick()
        {
            GameEntity.Store.JumpToShop(StoreProductEnum.ws_purchase_currency_4);
        }
    }
