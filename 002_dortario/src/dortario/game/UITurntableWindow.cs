/*
 * Drives the ten-slot prize wheel window. Each turntable config id is mapped to a slot index once
 * at awake, and showing the window draws the prizes, count, buttons and recovery countdown. A spin
 * click only asks the turntable controller to spin. The wheel turns when
 * Event_Turntable_GeneralRewardSucc delivers the target config id. When the tween ends, the landed
 * id becomes the current one and the reward popup opens with that config's prize. The isSpinning
 * flag, set for the length of the tween, makes close and spin clicks do nothing.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    [UIWindowConfigBinding((int)UIWindowEnum.UITurntableWindow)]
    public class UITurntableWindow: UIWindow
    {
        /// <summary>
        /// Number of wheel slots. GetEndRotation uses it to wrap the forward distance and to turn
        /// slots into degrees (360 / 10 = 36), the same step RefreshTurntableRotation writes as a
        /// literal.
        /// </summary>
        private const int RewardMaxCount = 10; 
        [UIViewBinding]
        private uiUITurntableWindow ui;
        
        /// <summary>
        /// Maps a config id to a slot index, in the order GetAllTurntableCfgId returns the ids.
        /// Slot i is also the i-th child that RefreshRewardGroup fills. It is filled only by Init,
        /// and Add throws if the same id appears twice.
        /// </summary>
        private Dictionary<int, int> rewardIndexDic = new Dictionary<int, int>();

        /// <summary>
        /// 当前转盘Id
        /// </summary>
        private int currTurntableId;
        
        /// <summary>
        /// 将要旋转到的转盘Id
        /// </summary>
        private int targetTurntableId;

        /// <summary>
        /// 标识是否处于旋转中
        /// </summary>
        private bool isSpinning;
        
        protected override async ETTask OnAwake()
        {
            ui.CloseBtn.onClick.AddListener(OnCloseBtnClick);
            ui.SpinBtn.AddListener(OnSpinTurntable);
            ui.FreeSpinBtn.onClick.AddListener(OnSpinFreeTurntable);
            Init();
        }
        protected override void OnDestroy()
        {
            
        }
        protected override async ETTask OnBeforeShow(object[] args)
        {
            GameEntity.AudioCtrl.PlayBGMByTab(AutoPlayTag.TurntableBGM,MainTabEnum.Terrain);
            RefreshUI();
        }

        protected override async ETTask OnBeforeHide()
        {
            GameEntity.AudioCtrl.StopBGMByTab(AutoPlayTag.TurntableBGM,MainTabEnum.Terrain);
            // Clearing the flag on hide means a window hidden in mid-spin accepts close and spin
            // clicks when it is shown again.
            isSpinning = false;
        }

        private void Init()
        {
            List<int> cfgIdList = TurntableCfgHelper.GetAllTurntableCfgId();
            for (int i = 0; i < cfgIdList.Count; i++)
            {
                rewardIndexDic.Add(cfgIdList[i], i);
            }
            // The wheel starts at the slot of the last spin the controller recorded, so it is
            // drawn at the previous result rather than at slot 0.
            currTurntableId = GameEntity.TurntableCtrl.GetLastSpinTurntableCfgId();
        }

        #region UI

        private void RefreshUI()
        {
            RefreshRewardGroup();
            RefreshTurntableRotation();
            RefreshTurntableCount();
            RefreshButtonState();
            RefreshCD();
        }

        private void RefreshRewardGroup()
        {
            List<int> cfgIdList = TurntableCfgHelper.GetAllTurntableCfgId();
            Transform prefabTrans = ui.Turntable.transform;
            // Stops at the smaller of the config count and the wheel's child count. A missing
            // config logs an error and returns, so that slot and every later slot keep their old
            // icon and count.
            for (int i = 0; i < cfgIdList.Count && i < prefabTrans.childCount; i++)
            {
                Transform childTrans = prefabTrans.GetChild(i);
                Data_Turntable_Reward cfg = TurntableCfgHelper.GetTurntableCfg(cfgIdList[i]);
                if (cfg == null)
                {
                    Debug.LogError($"不存在id为{cfgIdList[i]}的转盘奖励配置");
                    return;
                }
                Image rewardIcon = childTrans.Find("Icon").GetComponent<Image>();
                rewardIcon.SetPropSprite((PropsIdEnum)cfg.RewardId);

                double rewardCount = cfg.GetRewardCount();
                Text countText = childTrans.Find("Count").GetComponent<Text>();
                countText.SetCurrencyCountText(rewardCount);
            }
        }

        /// <summary>
        /// 设置当前转盘角度
        /// </summary>
        private void RefreshTurntableRotation()
        {
            int rewardIndex = rewardIndexDic[currTurntableId];
            // Each slot spans 36 degrees and higher indices turn clockwise (negative z). For
            // example, index 3 gives -108 degrees.
            ui.Turntable.transform.localRotation = Quaternion.Euler(0,0,-rewardIndex * 36);
        }

        private void RefreshTurntableCount()
        {
            string text = GameEntity.LanguageCtrl.GetById("UITurntableWindow_2");
            ui.TurntableCount.SetText($"{text}：{GameEntity.DataCtrl.Turntable.GetUnusedTurntableCount()}/{TurntableCfgHelper.GetTurntableMaxCount()}");
        }

        private void RefreshButtonState()
        {
            bool freeTurntableState = GameEntity.DataCtrl.Turntable.IsCanUseFreeTurntable();
            bool turntableState = GameEntity.DataCtrl.Turntable.IsCanUseTurntable();

            // The free spin takes priority: the paid spin button shows only when no free spin is
            // available but a regular one is. The not-enough marker depends only on the regular
            // state, so it can show alongside the free button.
            ui.SpinBtn.gameObject.SetActive(!freeTurntableState && turntableState);
            ui.TurntableCountNotEnough.gameObject.SetActive(!turntableState);
            ui.FreeSpinBtn.gameObject.SetActive(freeTurntableState);
        }

        /// <summary>
        /// 刷新倒计时状态
        /// </summary>
        private void RefreshCD()
        {
            bool isMax = GameEntity.DataCtrl.Turntable.TurntableCountIsMax();

            // The countdown is hidden while the count is at its maximum. Otherwise it shows the
            // remaining seconds from the config helper, formatted by TimeFormatUtils and coloured
            // green.
            ui.RecoverCD.gameObject.SetActive(!isMax);
            if (!isMax)
            {
                TimeSpan timeSpan = TimeSpan.FromSeconds(TurntableCfgHelper.GetAdTurntableLeftCDSeconds());
                string text = GameEntity.LanguageCtrl.GetById("UITurntableWindow_3");
                ui.RecoverCD.SetText($"{text}：<color=#85FF4F>{TimeFormatUtils.ToString(timeSpan.TotalSeconds, TimeUnit.Second)}</color>");
            }
        }
        #endregion
        
        #region 转盘逻辑

        private void StartSpinTurntable()
        {
            // All three buttons are hidden for the spin. OnSpinTurntableStop brings the right ones
            // back through RefreshButtonState.
            ui.SpinBtn.gameObject.SetActive(false);
            ui.TurntableCountNotEnough.gameObject.SetActive(false);
            ui.FreeSpinBtn.gameObject.SetActive(false);
            isSpinning = true;
            Vector3 endRotation = GetEndRotation();

            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.TurntableStart);
            
            // LocalAxisAdd adds endRotation to the current angle instead of aiming at an absolute
            // angle. The 5.6-second OutCubic tween therefore turns by the computed amount, slowing
            // toward the end.
            ui.Turntable.transform
                .DOLocalRotate(endRotation, 5.6f, RotateMode.LocalAxisAdd)
                .SetEase(Ease.OutCubic)
                .OnComplete(OnSpinTurntableStop);
        }

        /// <summary>
        /// 转盘停止转动
        /// </summary>
        private void OnSpinTurntableStop()
        {
            isSpinning = false;
            // The landed slot becomes the start for the next GetEndRotation and for
            // RefreshTurntableRotation when the window is shown again.
            currTurntableId = targetTurntableId;
            RefreshButtonState();
            Data_Turntable_Reward cfg = TurntableCfgHelper.GetTurntableCfg(currTurntableId);
            // The open callback gets the new popup and fills it with the landed config's prize id
            // and amount.
            GameEntity.UICtrl.OpenWindow<UITurntableRewardWindow>((win) =>
            {
                win.RefreshUI(cfg.RewardId, cfg.GetRewardCount());
            });

            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.TurntableReward);
        }

        private Vector3 GetEndRotation()
        {
            int rotationCount = 0;
            int currIndex = rewardIndexDic[currTurntableId];
            int targetIndex = rewardIndexDic[targetTurntableId];
            
            // Forward distance in slots, wrapping past the last slot. From index 7 to index 2 it
            // is 10 - 7 + 2 = 5; from 2 to 7 it is 7 - 2 = 5; equal indices give 0.
            if (currIndex <= targetIndex)
            {
                rotationCount = targetIndex - currIndex;
            }
            else
            {
                rotationCount = RewardMaxCount - currIndex + targetIndex;
            }

            // Eight full turns (2880 degrees) plus 36 degrees per slot, made negative to turn
            // clockwise. The integer math is exact because 360 divides evenly by 10. For 5 slots
            // the z value is the current rotation's z component minus 3060. Turning clockwise by
            // rotationCount slots matches the -index * 36 layout.
            return new Vector3(0, 0, (ui.Turntable.transform.localRotation.z - 
                                      (8 * 360 + rotationCount * 360 * 1 / RewardMaxCount)));
        }

        #endregion

        #region EVENTS

        private void OnCloseBtnClick()
        {
            // A close click during a spin does nothing, so the window stays open until the tween
            // finishes and the reward popup opens.
            if (isSpinning)
            {
                return;
            }
            
            ToCloseWindow();
        }
        
        private void OnSpinTurntable()
        {
            if (isSpinning)
            {
                return;
            }
            
            // Only asks the controller for an ad spin; the wheel starts turning later, in
            // OnRewardGeneralSucc.
            GameEntity.TurntableCtrl.SpinAdTurntable();
        }
        
        private void OnSpinFreeTurntable()
        {
            if (isSpinning)
            {
                return;
            }
            
            GameEntity.TurntableCtrl.SpineFreeTurntable();
            // The guide check runs right after the free spin request, whether or not that request
            // leads to a spin.
            GameEntity.GuideCtrl.CheckGuide(GuideCheckType.AfterClickFreeTurntableBtn);
        }

        /// <summary>
        /// 转盘数量变化刷新
        /// </summary>
        [EventBinding("Event_Turntable_CountChange")]
        private void OnTurntableCountChange(BaseEventArgs args)
        {
            RefreshTurntableCount();
            RefreshButtonState();
        }

        [EventBinding("Event_Turntable_CDTick")]
        private void OnTurntableRecoverCDChange(BaseEventArgs args)
        {
            RefreshCD();
        }

        [EventBinding("Event_Turntable_GeneralRewardSucc")]
        private void OnRewardGeneralSucc(BaseEventArgs args)
        {
            // Arguments of any other type are ignored and no spin starts. Otherwise the target id
            // is stored before StartSpinTurntable reads it through GetEndRotation, and the count
            // and countdown are redrawn first.
            if (args is EventArgsOne<int> eventArgsOne)
            {
                targetTurntableId = eventArgsOne.param1;
                RefreshTurntableCount();
                RefreshCD();
                StartSpinTurntable();
            }
        }

        [EventBinding("Event_Turntable_FreeCountRecover")]
        private void OnFreeCountRecover(BaseEventArgs args)
        {
            RefreshButtonState();
        }
        #endregion

    }
}
