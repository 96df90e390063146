/*
 * Shows a floating multiplier badge when a terrain device's renovation level or a manager's level
 * goes up, then closes the window. Each public Init method first pans the camera, works out a UI
 * position and the old and new multiplier values, then hands off to oneDevicePlayAnim. That method
 * runs one DOTween sequence, stored in m_sequence so the skip button can reach it. Every path
 * closes the window, either straight away or from the sequence's completion callback.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;

[UIWindowConfigBinding(125)]
public class UIActTerrIncomeMultipleWindow : UIWindow
{
    [UIViewBinding]
    private uiUIActTerrIncomeMultipleWindow ui = null;

    /// <summary>
    /// The text rests in m_startColor and flashes to m_endColor while the new value is shown, then
    /// returns to m_startColor.
    /// </summary>
    private Color m_startColor = ColorUtils.HexToColor("583B1B", 1f);
    private Color m_endColor = ColorUtils.HexToColor("17AE17", 1f);
    private string IncomeIconPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_Coin.png";
    private string TimeIconPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/UpgradeWindow/Icon_Time.png";

    /// <summary>
    /// Holds the current badge timeline so onClickSkip can jump it to the end.
    /// </summary>
    private Sequence m_sequence;
    private bool m_isAnimComplete = true;

    protected override async ETTask OnAwake()
    {
        ui.btnSkip.AddListener(onClickSkip);
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// The badge is hidden first so nothing shows during the camera move.
    /// </summary>
    public void InitViewByDeviceRenovate(int deviceId)
    {
        ui.tranItem.alpha = 0;

        bool isElevator = DeviceCfgHelper.IsElevatorDevice(deviceId);
        ImageExtention.SetDynamicIconPath(ui.imgIncomeIcon_Image, isElevator ? DynamicImageEnum.Elevator : DynamicImageEnum.Coin);

        int curlv = GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(deviceId);
        // Compares the multiplier at the level below with the current one; for example, current
        // level 3 compares level 2 against level 3.
        double oldMultiple = DeviceRenovateCfgHelper.GetDeviceRenovateIncomeMultiplier(deviceId, curlv - 1);
        double newMultiple = DeviceRenovateCfgHelper.GetDeviceRenovateIncomeMultiplier(deviceId, curlv);
        int curSceneId = GameEntity.DataCtrl.TerrainData.CurrentActivityScene;
        // Only an unlocked device in the current activity scene gets an animation; a locked one
        // falls through and closes the window at once.
        if (GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(curSceneId, deviceId) == true)
        {
            Device device = GameEntity.Device.GetDeviceById(deviceId);
            // Only the device's height is used, so the camera moves vertically and x and z are
            // zero.
            Vector3 cameraPos = new Vector3(0f, device.Position.y, 0f);
            GameEntity.CameraCtrl.SetTargetPos(cameraPos, 0.5f, delegate
            {
                // The bar position is read inside the callback rather than up front, and the
                // window closes only when the badge sequence completes.
                Vector3 screenPos = getDeviceBarPosition(device);
                oneDevicePlayAnim(screenPos, oldMultiple, newMultiple, () => ToCloseWindow());
            }, true, 0f);
            return;
        }
        ToCloseWindow();
    }

    public void InitViewByManagerUpgradeLv(int managerId)
    {
        ui.tranItem.alpha = 0f;
        // The mask stays hidden while the camera moves and the manager's upgrade animation plays,
        // and is shown again before the badge appears.
        ComponentExtension.SetActive(ui.imgMask, false);
        Vector3 managerPos = GameEntity.Character.GetManagerPositionById(managerId);
        GameEntity.CameraCtrl.SetTargetPos(managerPos, 0.5f, delegate
        {
            GameEntity.Character.PlayManagerUpgradeAnimation(managerId, delegate
            {
                ComponentExtension.SetActive(ui.imgMask, true);
                Data_Manager cfg = ManagerCfgHelper.GetManagerCfg(managerId);
                int managerLv = GameEntity.DataCtrl.Manager.GetManagerLv(managerId);
                // As with devices, the multiplier at the level below is compared with the current
                // level's.
                double oldMultiple = ManagerCfgHelper.GetBuffMultuplier(managerId, managerLv - 1);
                double newMultiple = ManagerCfgHelper.GetBuffMultuplier(managerId, managerLv);
                int sceneId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
                // Type 1 managers show a coin badge on their linked device's bar, and only if that
                // device is unlocked in the current terrain.
                if (cfg.managerType == 1)
                {
                    ImageExtention.SetDynamicIconPath(ui.imgIncomeIcon_Image, DynamicImageEnum.Coin);
                    int deviceId = cfg.correspondDeviceID;
                    if (GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(sceneId, deviceId) == true)
                    {
                        Device device = GameEntity.Device.GetDeviceById(deviceId);
                        Vector3 screenPos = getDeviceBarPosition(device);
                        oneDevicePlayAnim(screenPos, oldMultiple, newMultiple, () => ToCloseWindow());
                    }
                    else
                    {
                        ToCloseWindow();
                    }
                    return;
                }
                // Types 2 and 3 anchor the badge above the manager itself; type 3 uses the time
                // icon instead of the coin.
                if (cfg.managerType == 2 || cfg.managerType == 3)
                {
                    if (cfg.managerType == 2)
                    {
                        ImageExtention.SetDynamicIconPath(ui.imgIncomeIcon_Image, DynamicImageEnum.Coin);
                    }
                    else
                    {
                        ImageExtention.SetSpritePath(ui.imgIncomeIcon_Image, TimeIconPath);
                    }
                    // Projects the manager's world position through the main camera into UI-camera
                    // space, then raises it 2 units so the badge sits above the character.
                    Vector3 screenPos = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(GameEntity.CameraCtrl.mainCamera, managerPos);
                    oneDevicePlayAnim(screenPos + Vector3.up * 2f, oldMultiple, newMultiple, () => ToCloseWindow());
                }
            });
        }, true, 0f);
    }

    /// <summary>
    /// 显示单个房间动画
    /// </summary>
    private void oneDevicePlayAnim(Vector3 targetPos, double oldMultiple, double newMultiple, Action animCompletetAction = null)
    {
        // Shows the old value first, so the timeline below can swap it for the new one.
        m_isAnimComplete = false;
        ui.txtMultiple_MyText.SetText("x" + UnitUtils.ConvertCurrencyFormatDynamic(oldMultiple));
        ui.tranItem.transform.position = targetPos;
        ui.tranItem.alpha = 0f;

        // Timeline: fade in from 0 to 0.5s; swap, grow and recolour from 0.5 to 0.7s; hold until
        // 0.9s; shrink back until 1.1s; hold until 1.6s; fade out until 2.1s.
        m_sequence = DOTween.Sequence();
        m_sequence.Append(ui.tranItem.DOFade(1f, 0.5f));
        //变形
        m_sequence.Append(ui.txtMultiple_MyText.DOText("x" + UnitUtils.ConvertCurrencyFormatDynamic(newMultiple), 0.01f, richTextEnabled: true));
        // Join starts this colour change and the scale-up below together with the text swap, not
        // after it.
        m_sequence.Join(ui.txtMultiple_MyText.DOColor(m_endColor, 0.2f));
        m_sequence.Join(ui.txtMultiple_MyText.transform.DOScale(1.5f, 0.2f));
        m_sequence.AppendInterval(0.2f);
        m_sequence.Append(ui.txtMultiple_MyText.transform.DOScale(1f, 0.2f));
        m_sequence.Join(ui.txtMultiple_MyText.DOColor(m_startColor, 0.2f));
        m_sequence.AppendInterval(0.5f);
        m_sequence.Append(ui.tranItem.DOFade(0f, 0.5f));
        // The caller's action runs first, and in both Init paths it closes the window.
        m_sequence.OnComplete(delegate
        {
            if (animCompletetAction != null)
            {
                animCompletetAction();
            }
            m_isAnimComplete = true;
        });
        m_sequence.Play();
    }

    /// <summary>
    /// 获得对应房间进度条位置
    /// </summary>
    private Vector2 getDeviceBarPosition(Device device)
    {
        // Devices without an AutonomyModule return Vector2.zero. The Vector2 becomes a Vector3
        // with z 0 when it is assigned to the badge position.
        if (device.TryGetModule(out AutonomyModule autonomyModule))
        {
            return autonomyModule.BarPosition;
        }
        else
        {
            return Vector2.zero;
        }
    }


    private void onClickSkip()
    {
        // Jumps the running sequence straight to its end state, so the player does not wait out
        // the full 2.1s timeline.
        m_sequence.Complete();
    }
}
