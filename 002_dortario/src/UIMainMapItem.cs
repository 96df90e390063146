/*
 * Main-screen map button that shows the current chapter and level and uses a special position in
 * scene 1. A click opens the next-terrain window unless the current terrain is already the last
 * one. After terrain loads and coin changes it checks whether the next terrain can be unlocked. A
 * cleared terrain tints the button green, and if there is also enough coin it starts a highlight:
 * a spine animation, a shaking red dot and a looping finger tween. isSpinePlaying makes sure the
 * highlight is started or stopped only once per change.
 */
using System;
using System.Linq;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Dortario.PB;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using UnityEngine.Events;
using UnityEngine.Rendering;

public class UIMainMapItem : UIElement
{
    [UIViewBinding]
    private uiUIMainMapItem ui;
    
    /// <summary>
    /// True while the highlight is on, so repeated checks do not restart or re-clear it.
    /// </summary>
    private bool isSpinePlaying = false;
    /// <summary>
    /// Looping finger tween, kept so EndMoveFinger can kill it.
    /// </summary>
    private Sequence seqFinger;

    #region 地图功能封装

    private bool IsSysOpen => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Bigmap);

    #endregion

    protected override async ETTask OnAwake()
    {
        ui.Map.AddListener(OnClickGoNextTerrain);

        UpdateTxt();
        UpdatePosAndScale();
        ui.Map.SetActive(IsSysOpen);
        
        // Reset so the first unlock check is able to start the highlight.
        isSpinePlaying = false;
    }

    protected override void OnDestroy()
    {
    }

    private void UpdatePosAndScale()
    {
        // Scene 1 takes the Pos_1_1 anchor's position and scale; every other scene takes
        // Pos_Normal.
        if (GameEntity.DataCtrl.TerrainData.CurrentScene == 1)
        {
            ui.Map.transform.localPosition = ui.Pos_1_1.localPosition;
            ui.Map.transform.localScale = ui.Pos_1_1.localScale;
        }
        else
        {
            ui.Map.transform.localPosition = ui.Pos_Normal.localPosition;
            ui.Map.transform.localScale = ui.Pos_Normal.localScale;
        }
    }

    private void UpdateTxt()
    {
        ui.Terrain.text = TerrainCfgHelper.GetCurrentChapterAndLvString();
    }
    
    private void OnClickGoNextTerrain()
    {
        if (!GameEntity.DataCtrl.TerrainData.IsCurrMaxTerrain())
        {
            GameEntity.UICtrl.OpenWindow<UIGoNextTerrainWindow>(win =>
            {
                win.RefreshUI();
            });
        }
        else
        {
            GameEntity.TipCtrl.Tip("Common_93");
        }
    }

    [SystemStatusEventBinding(SystemIDEnum.Bigmap)]
    private void OnBigMapSysOpen(BaseEventArgs args)
    {
        ui.Map.SetActive(IsSysOpen);
    }
    
    /// <summary>
    /// 切换地形
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("Event_MainTerrain_Change")]
    private void OnMainTerrainChange(BaseEventArgs args)
    {
        UpdateTxt();
        UpdatePosAndScale();
    }
    
    /// <summary>
    /// 地形加载完成 检查是否可以解锁下一张地图
    /// </summary>
    /// <param name="args"></param>
    [EventBinding("LoadTerrain_OnLoadDone")]
    [EventBinding("Event_Money_Change")]
    private void CheckEnableGoNextTerrain(BaseEventArgs args)
    {
        if (!IsSysOpen)
        {
            return;
        }

        // Activity scenes skip the check, leaving the highlight and colors as they were.
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            return; 
        }
        
        // 判断当前金币是否够下一关花费
        bool isCurrTerrainClear =
            TerrainCfgHelper.CanUnlockNextTerrain(GameEntity.DataCtrl.TerrainData.CurrentScene);
        Data_TerrainCfg nextTerrain = TerrainCfgHelper.GetTerrainCfg(GameEntity.DataCtrl.TerrainData.CurrentScene + 1);
        // No config for CurrentScene + 1 means there is no next terrain, so nothing is changed.
        if (nextTerrain == null)
        {
            return;
        }
        double nextTerrainCostCoin = nextTerrain.UnlockNeedCoin;
        bool haveEnoughCoin = GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Coin, nextTerrainCostCoin);
        
        // Example: a cleared terrain with too little coin gives a green button and no highlight,
        // while an uncleared terrain restores default colors and removes any highlight.
        if (isCurrTerrainClear)
        {
            bool isCanPlay = haveEnoughCoin;
            UIHelper.SetBtnToColor(ui.Map, ButtonColor.Green);
            UIHelper.SetImageColorGreen(ui.imgPos);
            FreshEnableGoNextTerrainUI(isCanPlay);
        }
        else
        {
            UIHelper.ResetBtnColor(ui.Map);
            UIHelper.ResetImageColor(ui.imgPos);
            FreshEnableGoNextTerrainUI(false);
        }
    }

    private void FreshEnableGoNextTerrainUI(bool isEnable)
    {
        if (isEnable)
        {
            if(!isSpinePlaying)
            {
                ui.EnableNextFlash.Play("start", 0, true);//show spine
                ui.EnableNextFlash.SetActive(true);
                isSpinePlaying = true;
                ui.RedDot.SetActive(true);
                ui.RedDot.ShakeRedDot();
                ui.finger.SetActive(true);
                BeginMoveFinger();
            }
        }
        else
        {
            if (isSpinePlaying)
            {
                ui.EnableNextFlash.Clear();//hide spine
                ui.EnableNextFlash.SetActive(false);
                ui.RedDot.EndShakeRedDot();
                ui.RedDot.SetActive(false);
                isSpinePlaying = false;
                EndMoveFinger();
                ui.finger.SetActive(false);
            }
        }
    }

    private void BeginMoveFinger()
    {
        // A sequence that is still playing is kept, so repeated starts do not stack tweens.
        if (seqFinger != null && seqFinger.IsPlaying())
        {
            return;
        }

        seqFinger = DOTween.Sequence();
        var fingerTran = ui.finger.transform;
        // The finger starts 75 units down-left of the map and yoyos to 100 down-left over 0.4
        // seconds per leg, looping without end.
        fingerTran.localPosition = ui.Map.transform.localPosition - new Vector3(75, 75);
        Vector3 targetPos = ui.Map.transform.localPosition - new Vector3(100, 100);
        seqFinger.Append(fingerTran.DOLocalMove(targetPos, 0.4f));
        seqFinger.SetLoops(-1, LoopType.Yoyo);
        seqFinger.Play();
    }
    
    private void EndMoveFinger()
    {
        if (seqFinger != null && seqFinger.IsPlaying())
        {
            seqFinger.Kill();
        }
    }
}
