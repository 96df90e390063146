/*
 * Announces arrival at a new terrain. Before each show, it looks up the current scene's terrain
 * config and sets the name and icon. The mask, close and confirm controls all route to OnConfirm.
 * OnConfirm builds that terrain's unlock rewards and opens the reward window with a callback that
 * claims them when that window hides. It then closes this window.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using ET;

using System.Runtime.CompilerServices;

public class uiUIArriveNewTerrainWindow : MonoBehaviour
{
	public ButtonPress MaskBtn;
	public ButtonPress CloseBtn;
	public MyText TerrainName;
	public Image TerrainIcon;
	public ButtonPress ConfirmBtn;

	private void Awake()
	{
		MaskBtn = transform.Find("MaskBtn").GetComponent<ButtonPress>();
		CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<ButtonPress>();
		TerrainName = transform.Find("#Bg/TerrainName").GetComponent<MyText>();
		TerrainIcon = transform.Find("#Bg/TerrainIcon").GetComponent<Image>();
		ConfirmBtn = transform.Find("#Bg/ConfirmBtn").GetComponent<ButtonPress>();
	}

}
		
[UIWindowConfigBinding((int)UIWindowEnum.UIArriveNewTerrainWindow)]
public class UIArriveNewTerrainWindow : UIWindow
{
    [UIViewBinding] private uiUIArriveNewTerrainWindow ui;

    #region 生命周期相关

    // 当界面第一次被打开，在OnBeforeShow前调用，一般情况下用于初始化界面
    protected override async ETTask OnAwake()
    {
        // All three buttons share one handler, so any way of dismissing leads to the reward
        // window.
        ui.MaskBtn.AddListener(OnConfirm);
        ui.CloseBtn.AddListener(OnConfirm);
        ui.ConfirmBtn.AddListener(OnConfirm);
    }

    //当界面销毁时调用
    protected override void OnDestroy()
    {
        
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        RefreshUI();
    }

    #endregion

    #region 相关操作

    private void RefreshUI()
    {
        var terrainCfg = TerrainCfgHelper.GetTerrainCfg(GameEntity.DataCtrl.TerrainData.CurrentScene);
        // With no config for the current scene, the name and icon keep whatever they showed
        // before.
        if (terrainCfg == null)
        {
            return;
        }
        ui.TerrainName.SetTextID(terrainCfg.Name);
        ui.TerrainIcon.SetSpritePath(terrainCfg.MapPath);
    }

    private void OnConfirm()
    {
        var terrainCfg = TerrainCfgHelper.GetTerrainCfg(GameEntity.DataCtrl.TerrainData.CurrentScene);
        // Without a config, no reward window opens and this window stays open.
        if (terrainCfg == null)
        {
            return;
        }
        var rewards = BaseRewardItem.CreateByRewardIds(terrainCfg.unlockRewardIds, terrainCfg.unlockRewardCounts);
        GameEntity.UICtrl.OpenWindow<UIArriveNewTerrainRewardWindow>(wind =>
        {
            wind.InitView(rewards, () =>
            {
                GameEntity.Terrain.ReceiveUnlockNewTerrainReward();
            });
        });
        ToCloseWindow();
    }
    

    #endregion
}
