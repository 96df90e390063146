/*
 * Shows the player's pets as a grid inside a recycling circular scroll view, sorted by quality
 * then level and padded with -1 placeholder slots. InitOwnedPets builds the list, the scroll view
 * calls OnUpdatePetSlotGroup for each cell it needs, and RefreshUI stores the selected pet uid and
 * asks the scroll view to redraw. Clicking a filled slot raises the Pet_SelectPet_Change event
 * instead of changing the selection here, so the highlight moves only when the owner calls
 * RefreshUI again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircularScrollView;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

	/// <summary>
    /// 宠物组信息
    /// </summary>
    public class UIPetGroupItem : UIElement
    {
        [UIViewBinding] private uiUIPetGroupItem ui;

        /// <summary>
        /// Maps each recycled cell GameObject to the item created for it, so a cell reused for
        /// another index keeps one item and only its contents are refreshed.
        /// </summary>
        private Dictionary<GameObject, UIPetCircularItem> petSlotGroup = new Dictionary<GameObject, UIPetCircularItem>();
        
        private List<int> ownedPets; //-1表示空的宠物
        private UICircularScrollView circularScrollView;
        private int currSelectPetOnlyId; //当前选中的宠物唯一id
        private const int colCount = 4; //一行显示多少个
        
        protected override async ETTask OnAwake()
        {
            InitOwnedPets();
            InitCircularScrollView();
        }

        protected override void OnDestroy()
        {
            // Copies the pairs to a list first, then destroys each item that was created for a
            // cell.
            List<KeyValuePair<GameObject, UIPetCircularItem>> tempList = petSlotGroup.ToList();
            for (int i = 0; i < tempList.Count; i++)
            {
                tempList[i].Value.Destroy();
            }
        }

        /// <summary>
        /// 初始化拥有的宠物信息
        /// </summary>
        public void InitOwnedPets()
        {
            UpdatePetGroup();
            
            //不足8个格子补充
            int emptyPetCount = 0;
            // Pads to at least 8 slots, then to a full row of colCount: 5 pets get 3 placeholders
            // (8 slots), 10 pets get 4 - 10 % 4 = 2 (12 slots), and 8 or 12 pets get none.
            if (ownedPets.Count < 8)
            {
                emptyPetCount = 8 - ownedPets.Count;
            }
            else if(ownedPets.Count % colCount != 0) //超过8个格子，按4列一行补充
            {
                emptyPetCount = colCount - ownedPets.Count % colCount;
            }
           
            for (int slotIdx = 0; slotIdx < emptyPetCount; slotIdx++)
            {
                ownedPets.Add(-1);
            }
        }

        /// <summary>
        /// 更新宠物组
        /// </summary>
        void UpdatePetGroup()
        {
            PetDataService petDataService = GameEntity.DataCtrl.Pet;
            // Rebuilds from a fresh copy of PetUidList, so placeholders from an earlier call are
            // dropped before padding is added again.
            ownedPets = petDataService.PetUidList.ToList();
            //按品质等级排序
            ownedPets.Sort((pet1, pet2) =>
            {
                // Orders by Quality descending, then Level descending; a -1 uid as the first
                // argument returns 1 so it sorts later.
                if (pet1 == -1) return 1;
                if (pet2 == -1) return 0;

                Pet petInfo1 = petDataService.GetPetByUid(pet1);
                Pet petInfo2 = petDataService.GetPetByUid(pet2);

                if (petInfo1.Quality != petInfo2.Quality)
                {
                    return -petInfo1.Quality.CompareTo(petInfo2.Quality);
                }

                return -petInfo1.Level.CompareTo(petInfo2.Level);
            });
        }

        //初始化界面循环列表功能
        void InitCircularScrollView()
        {
            ScrollRect scrollRect = ui.Slots;
            circularScrollView = scrollRect.GetComponent<UICircularScrollView>();
            circularScrollView.Init(OnUpdatePetSlotGroup);
        }

        //创建/更新宠物卡片
        void OnUpdatePetSlotGroup(GameObject cell, int index)
        {
            // The first time a cell is seen it gets a new item wired to OnSlotBtnClick; the item's
            // Awake is started without waiting.
            if (!petSlotGroup.TryGetValue(cell, out UIPetCircularItem item))
            { 
                cell.transform.SetLocalPositionZ(0);
                item = new UIPetCircularItem();
                item.Awake(cell).Coroutine();
                item.Init(OnSlotBtnClick);
                petSlotGroup.Add(cell, item);
            }
            // The scroll view index is treated as 1-based: index 1 reads ownedPets[0].
            int currSlotPetOnlyId = ownedPets[index - 1];
            petSlotGroup[cell].RefreshUI(currSlotPetOnlyId, IsSelected(currSlotPetOnlyId));
            petSlotGroup[cell].SetMaskAndEquippedStateByCurrUsingPet();
            petSlotGroup[cell].ShowRedDot();
        }

        private bool IsSelected(int petOnlyId)
        {
            return petOnlyId == currSelectPetOnlyId;
        }

        public void RefreshUI(int currSelectPetOnlyId, bool resetPetGroupPos)
        {
            this.currSelectPetOnlyId = currSelectPetOnlyId;
            RefreshPetGroup(resetPetGroupPos);
        }

        /// <summary>
        /// 显示宠物组
        /// </summary>
        void RefreshPetGroup(bool resetPetGroupPos = false)
        {
            // At 8 slots or fewer, scrolling is clamped; above that it is elastic.
            if (ownedPets.Count <= 8)
            {
                ui.Slots.movementType = ScrollRect.MovementType.Clamped;
            }
            else
            {
                ui.Slots.movementType = ScrollRect.MovementType.Elastic;
            }

            circularScrollView.ShowList(ownedPets.Count, resetPetGroupPos);
        }

        /// <summary>
        /// 点击宠物格子
        /// </summary>
        void OnSlotBtnClick(int petOnlyId)
        {
            // Placeholder slots (-1) and the already selected pet do nothing; other pets raise the
            // event so the window can update every panel.
            if (petOnlyId <= 0 || petOnlyId == currSelectPetOnlyId) return;
            
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Pet_SelectPet_Change", petOnlyId));
        }
    }
