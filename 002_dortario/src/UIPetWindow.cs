/*
 * Pet window that owns the prop, info, button and list panels and keeps them showing one selected
 * pet uid. Before each show it selects the pet in use, or the first owned pet when none is in use,
 * and refreshes all panels with the list position reset. Pet events then redraw: a selection
 * change refreshes every panel, a change in the pet in use, owned count or exp rebuilds the list
 * first, and a lock change animates the lock and refreshes the buttons and list.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

	/// <summary>
    /// 宠物图鉴 && 宠物信息
    /// </summary>
    [UIWindowConfigBinding((int)UIWindowEnum.PetWindow)]
    public class UIPetWindow : UIWindow
    {
        [UIViewBinding] private uiUIPetWindow ui;

        //当前选择的id
        private int currSelectPetOnlyId;
        
        private UIPetPropItem uiUIPetPropItem = new UIPetPropItem();
        private UIPetInfoItem uiUIPetInfoItem = new UIPetInfoItem();
        private UIPetBtnGroupItem uiUIPetBtnGroupItem = new UIPetBtnGroupItem();
        private UIPetGroupItem uiUIPetGroupItem = new UIPetGroupItem();
        private UICommonFastBuyBannerItem uiCommonFastBuyBannerItem = new UICommonFastBuyBannerItem();
        
        protected override async ETTask OnAwake()
        {
            // The panel Awakes are started without waiting; only the banner below is awaited.
            uiUIPetPropItem.Awake(ui.uiUIPetPropItem).Coroutine();
            uiUIPetInfoItem.Awake(ui.uiUIPetInfoItem).Coroutine();
            uiUIPetBtnGroupItem.Awake(ui.uiUIPetBtnGroupItem).Coroutine();
            uiUIPetGroupItem.Awake(ui.uiUIPetGroupItem).Coroutine();
            ui.CloseBtn.onClick.AddListener(ToCloseWindow); //关闭
            
            // If the path is not found, the null-conditional passes null to Awake.
            await uiCommonFastBuyBannerItem.Awake(transform.Find("#Bg/#UICommonFastBuyBannerItem#")?.gameObject);
            uiCommonFastBuyBannerItem.InitView(StoreProductEnum.ws_purchase_currency_4);
        }

        protected override void OnDestroy()
        {
            uiUIPetInfoItem.Destroy();
            uiUIPetBtnGroupItem.Destroy();
            uiUIPetGroupItem.Destroy();
            uiUIPetPropItem.Destroy();
        }

        protected override async ETTask OnBeforeShow(params object[] args)
        {
            Init();
            RefreshUI(true);
        }
        
        private void Init()
        {
            // A uid of 0 or less means no pet is in use; if no pets are owned either, the value
            // stays as it is and the info panel's refreshes return early.
            currSelectPetOnlyId = GameEntity.DataCtrl.Pet.UsingPetUid;
            if (currSelectPetOnlyId <= 0)
            {
                int[] uids = GameEntity.DataCtrl.Pet.PetUidList;
                if (uids.Length > 0)
                {
                    currSelectPetOnlyId = uids[0];
                }
            }
        }
        
        private void RefreshUI(bool resetPetGroupPos = false)
        {
            //宠物信息
            uiUIPetInfoItem.RefreshUI(currSelectPetOnlyId);
            //按钮组
            uiUIPetBtnGroupItem.RefreshUI(currSelectPetOnlyId);
            //宠物列表
            uiUIPetGroupItem.RefreshUI(currSelectPetOnlyId, resetPetGroupPos);
        }

        /// <summary>
        /// 选择的宠物改变
        /// </summary>
        [EventBinding("Pet_SelectPet_Change")]
        private void OnSeletPetChange(BaseEventArgs args)
        {
            // Only a single-int argument is handled; other argument types are ignored.
            if (args is EventArgsOne<int> eventArgs)
            {
                currSelectPetOnlyId = eventArgs.param1;
                RefreshUI(false);
            }
        }

        /// <summary>
        /// 使用的宠物改变
        /// </summary>
        [EventBinding("Pet_UsingPet_Change")]
        [EventBinding("Pet_OwnedCount_Change")]
        [EventBinding("Pet_Exp_Change")]
        private void OnUsingPetChange(BaseEventArgs args)
        {
            // Rebuilds the sorted, padded list before refreshing, because these events can change
            // the pet count or the order by level.
            uiUIPetGroupItem.InitOwnedPets();
            RefreshUI();
        }

        /// <summary>
        /// 宠物锁定状态改变时
        /// </summary>
        [EventBinding("Pet_LockState_Change")]
        private void OnPetLockStateChange(BaseEventArgs args)
        {
            uiUIPetInfoItem.PlayLockMoveAnim();
            uiUIPetBtnGroupItem.RefreshUI(currSelectPetOnlyId);
            uiUIPetGroupItem.RefreshUI(currSelectPetOnlyId,false);
        }
    }
