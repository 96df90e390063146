/*
 * Shows the selected pet's details: name, quality, Spine animation, experience progress, level,
 * lock toggle, active skill, attribute rows and the quality needed to unlock each special
 * attribute. OnAwake wires the buttons and awaits one attribute item per child of AttrGroup and
 * one condition item per child of UnlockCondition, so the number of rows comes from the prefab.
 * RefreshUI stores the selected uid and redraws base info, then attributes; both return early for
 * a uid of 0 or less. Lock and feed changes are shown with DOTween and Spine animations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

	/// <summary>
    ///  宠物图鉴信息
    /// </summary>
    public class UIPetInfoItem : UIElement
    {
        [UIViewBinding] private uiUIPetInfoItem ui;

        private List<UIPetAttrItem> petAttrItems = new List<UIPetAttrItem>();

        private List<UIPetAttrUnlockConditionItem> petUnlockQualityItems =
            new List<UIPetAttrUnlockConditionItem>();

        private const int baseAttrCount = 2; //宠物基础属性数量
        private const int specialAttrCount = 4; //宠物特殊属性数量
        /// <summary>
        /// Anchored positions for the lock knob: x 37.7 when locked, -37.7 when unlocked;
        /// PlayLockMoveAnim tweens between these x values.
        /// </summary>
        private Vector3 lockPos = new Vector3(37.7f, 6.5f, 0);
        private Vector3 unlockPos = new Vector3(-37.7f, 6.5f, 0);
        /// <summary>
        /// Spine animation names; each feed event plays one of them, picked at random.
        /// </summary>
        private List<string> feedAnims = new List<string>() { "start_01", "start_02", "start_03" };
        private int currSelectPetOnlyId;
        private UIPetSkillItem skillItem = new UIPetSkillItem();
        private UIQualityItem petQualityItem;

        protected override async ETTask OnAwake()
        {
            // OnAwake completes only after the skill item and every item built in Init have
            // finished their Awake.
            await skillItem.Awake(ui.UIPetSkillItem.gameObject, this);
            ui.DetailBtn.onClick.AddListener(OnDetailBtnClick);
            ui.LockBtn.onClick.AddListener(OnLockBtnClick);
            await Init();
        }

        protected override void OnDestroy()
        {
            petQualityItem.Destroy();
            skillItem.Destroy();
            for (int i = 0; i < petAttrItems.Count; i++)
            {
                petAttrItems[i].Destroy();
            }

            for (int i = 0; i < petUnlockQualityItems.Count; i++)
            {
                petUnlockQualityItems[i].Destroy();
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        async ETTask Init()
        {
            petQualityItem = new UIQualityItem();
            await petQualityItem.Awake(ui.UIQualityItem.gameObject);
            Transform attrGroup = ui.AttrGroup.transform;
            // One UIPetAttrItem per child, in child order; RefreshAttrAndUnlcokQualityInfo pairs
            // item i with attribute i.
            for (int i = 0; i < attrGroup.childCount; i++)
            {
                Transform attrGeoup = attrGroup.GetChild(i);
                var attrItemScript = new UIPetAttrItem();
                await attrItemScript.Awake(attrGeoup.gameObject);
                petAttrItems.Add(attrItemScript);
            }

            Transform unlockConditionGroup = ui.UnlockCondition.transform;
            for (int i = 0; i < unlockConditionGroup.childCount; i++)
            {
                Transform petUnlockQualityItem = unlockConditionGroup.GetChild(i);
                var conditionItemScript = new UIPetAttrUnlockConditionItem();
                await conditionItemScript.Awake(petUnlockQualityItem.gameObject);
                petUnlockQualityItems.Add(conditionItemScript);
            }
        }

        /// <summary>
        /// 刷新UI
        /// </summary>
        /// <param name="currSelectPetOnlyId"></param>
        public void RefreshUI(int currSelectPetOnlyId)
        {
            this.currSelectPetOnlyId = currSelectPetOnlyId;
            RefreshPetBaseInfo();
            RefreshAttrAndUnlcokQualityInfo();
        }

        /// <summary>
        /// 刷新宠物基本信息
        /// </summary>
        void RefreshPetBaseInfo()
        {
            if (currSelectPetOnlyId <= 0) return;
            
            //基本信息
            Pet petData = GameEntity.DataCtrl.Pet.GetPetByUid(currSelectPetOnlyId);
            Data_Pet petCfg = PetCfgHelper.GetPetCfg(petData.Id);
            // A missing config ends the refresh with no change, so the previous pet's display
            // stays in place.
            if (petCfg == null) return;

            Data_Pet_Lv petLvCfg = PetCfgHelper.GetPetLvCfg(petData.Level);
            var isLvMax = PetCfgHelper.IsLvMax(petData);
            ui.Name.SetText(PetCfgHelper.GetPetName(petData.Id));
            petQualityItem.InitItem(petData.Quality);
            (string skeletonDataAssetPath, string skin) = petCfg.SkeletonAssetPathAndSkin();
            
            ui.PetAnim_SkeletonGraphic.SetDataAsset(skeletonDataAssetPath, skin);
            ui.Shadow_BoneFollowerGraphic.Initialize();//重置阴影 让骨骼跟随skin生效

            // Shows the max-level special attribute bonus for this quality rounded to two
            // decimals, e.g. 3.14159 becomes "3.14%".
            ui.AttrMaxValue.SetText(String.Format("{0}%",
                Math.Round(PetCfgHelper.GetMaxLvPetSpecialAttrAdditionValueByQuality(petData.Quality),2)));
            // The displayed exp is capped at UpgradeNeedNum: with 120 exp and a need of 100 it
            // reads "100/100"; at max level it reads "Max" and the bar is set to 1.
            ui.Exp.SetText(isLvMax
                ? "Max"
                : $"{(petData.Exp > petLvCfg.UpgradeNeedNum ? petLvCfg.UpgradeNeedNum : petData.Exp)}/{petLvCfg.UpgradeNeedNum}");
            ui.ProgressBar.SetValue(isLvMax ? 1f : (petData.Exp * 1f) / petLvCfg.UpgradeNeedNum);
            ui.Level.SetText($"Lv.{petData.Level}");
            
            // Kills any running lock tween before snapping, so an unfinished PlayLockMoveAnim
            // tween cannot move the knob after this position is set.
            ui.LockIcon.rectTransform.DOKill();
            ui.LockIcon.rectTransform.anchoredPosition = petData.IsLock ? lockPos : unlockPos;
            ui.LockSlider.value =  petData.IsLock ? 1 : 0;
            //主动技能
            if (PetCfgHelper.IsPetHasSkill(petData.Id))
            {
                ui.UIPetSkillItem.SetActive(true);
                skillItem.InitView(petData.Id,petData.Quality);
            }
            else
            {
                ui.UIPetSkillItem.SetActive(false);
            }
        }

        /// <summary>
        /// 锁定播放位移动画
        /// </summary>
        public void PlayLockMoveAnim()
        {
            // Reads the lock state after it has changed and tweens the knob and slider to it over
            // 0.5 seconds instead of snapping them.
            Pet petData = GameEntity.DataCtrl.Pet.GetPetByUid(currSelectPetOnlyId);
            ui.LockIcon.rectTransform.DOAnchorPosX(petData.IsLock ? lockPos.x : unlockPos.x, 0.5f);
            ui.LockSlider.DOValue(petData.IsLock ? 1 :0,0.5f);
        }

        /// <summary>
        /// 刷新属性与属性解锁条件
        /// </summary>
        void RefreshAttrAndUnlcokQualityInfo()
        {
            if (currSelectPetOnlyId <= 0) return;
            Pet petData = GameEntity.DataCtrl.Pet.GetPetByUid(currSelectPetOnlyId);
            Data_Pet petCfg = PetCfgHelper.GetPetCfg(petData.Id);
            if (petCfg == null)
            {
                Debug.LogError($"不存在id为{petData.Id}的宠物配置");
                return;
            }

            List<KeyValuePair<BattleAttributeEnum, double>> petAttrWithValues =
                PetCfgHelper.GetPetAttrWithValues(currSelectPetOnlyId).ToList();

            for (int i = 0; i < petAttrItems.Count; i++)
            {
                // Rows beyond the attribute count are hidden; shown rows get key and value in the
                // order GetPetAttrWithValues returns them.
                petAttrItems[i].gameObject.SetActive(i < petAttrWithValues.Count);
                if (i < petAttrWithValues.Count)
                {
                    petAttrItems[i].RefreshAttrInfo(petAttrWithValues[i].Key, petAttrWithValues[i].Value);
                }
            }

            // Condition rows are shown from count - baseAttrCount - 1 up: with 5 attributes this
            // is 2, so rows 2 and up show UnlockNeedQualitys[3] onward, and rows 0 and 1 are
            // hidden.
            int petSpecialAttrIdx = petAttrWithValues.Count - baseAttrCount - 1;
            for (int i = 0; i < petUnlockQualityItems.Count; i++)
            {
                petUnlockQualityItems[i].gameObject.SetActive(i >= petSpecialAttrIdx);
                if (i >= petSpecialAttrIdx)
                {
                    petUnlockQualityItems[i].RefreshUI(petCfg.UnlockNeedQualitys[i + 1]);
                }
            }
        }
        
        //点击详情按钮
        void OnDetailBtnClick()
        {
            // The selected uid is passed to the detail window in the callback given to OpenWindow.
            GameEntity.UICtrl.OpenWindow<UIPetInfoWindow>((win) =>
            {
                win.RefreshUI(currSelectPetOnlyId);
            });
        }

        //切换锁定状态
        void OnLockBtnClick()
        {
            // Only requests the change; the knob moves when Pet_LockState_Change reaches
            // UIPetWindow, which calls PlayLockMoveAnim.
            GameEntity.Pet.ChangePetLockState(currSelectPetOnlyId);
        }

        //喂养
        [EventBinding("Pet_Exp_Change")]
        private void OnFeedPet(BaseEventArgs args)
        {
            // The index is picked before the coroutine starts and is captured by the local
            // function.
            int index = RandomUtils.GetRandomInt(0, feedAnims.Count);
            PetFeedAnim().Coroutine();

            // 播放喂食动画
            async ETTask PetFeedAnim()
            {
                // Stops the current animation and waits one update before starting the chosen one.
                ui.FeedAnim.Stop();
                await new WaitForUpdate();
                ui.FeedAnim.Play(feedAnims[index]);
            }
        }
    }
