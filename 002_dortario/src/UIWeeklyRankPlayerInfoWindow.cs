/*
 * Fills and positions a speech-bubble window describing one rank entry next to the head that was
 * tapped. InitView first places the bubble relative to the target transform. It then branches on
 * ID 9999: the self branch takes name and map level from local player data, and other entries take
 * them from the entry itself. Score and rank come from the arguments in both branches.
 */
using UnityEngine;
using ET;
using Dortario.Framework;

[UIWindowConfigBinding((int)UIWindowEnum.UIWeeklyRankPlayerInfoWindow)]
public class UIWeeklyRankPlayerInfoWindow : UIWindow
{
    [UIViewBinding]
    private uiUIWeeklyRankPlayerInfoWindow ui;
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// The target must be a RectTransform, because UpdateBubblePos casts it to read its height.
    /// </summary>
    public void InitView(Transform target, WeeklyRankRobotInfo info,int rank)
    {
        UpdateBubblePos(target);
        if (info.ID == 9999)
        {
            UpdateSelf(info,rank);
        }
        else
        {
            UpdateRobot(info,rank);
        }
    }

    void UpdateRobot(WeeklyRankRobotInfo info,int rank)
    {
        ui.nameTxt.SetText(info.Name);
        ui.scoreTxt.SetCurrencyCountText(info.Score,"");
        ui.mapLevelTxt.SetText(TerrainCfgHelper.GetChapterAndLvString(info.Terrain));
        ui.rankTxt.SetText(rank.ToString());
    }

    void UpdateSelf(WeeklyRankRobotInfo info,int rank)
    {
        // Appends a green "(You)" tag to the local player's name.
        ui.nameTxt.SetText(TextUtils.Combine(new string[] { GameEntity.DataCtrl.PlayerData.GetName(), "<color=#17AE17>(You)</color>" }));
        ui.scoreTxt.SetCurrencyCountText(info.Score,"");
        ui.mapLevelTxt.SetText(TerrainCfgHelper.GetCurrentChapterAndLvString());
        ui.rankTxt.SetText(rank.ToString());
    }

    void UpdateBubblePos(Transform target)
    {
        // The camera helper converts the target's world position into a bubble position, passing
        // the bubble rect and a 20-unit value.
        Vector3 pos = CameraExtension.GetUISetInsideScreenPos(GameEntity.UICtrl.UICamera, target.position, ui.bg, 20f);
        ui.bg.position = pos;
        
        float height = ui.bg.rect.height / 2;
        float height2 = (target as RectTransform).rect.height / 2;
        float height3 = ui.arrowNode.rectTransform.rect.height;
        // Lifts the bubble above the target by half its own height, plus half the target's height,
        // plus the arrow height. For example, 100 + 60 + 30 = 190 units for a 200-high bubble, a
        // 120-high target and a 30-high arrow.
        ui.bg.AddAnchoredPosY(height + height2 + height3);
        // The arrows follow the target's X separately, so they still point at the head if the
        // bubble itself was shifted sideways.
        ui.arrowNode.transform.SetPositionX(target.position.x);
        ui.arrowShadowNode.transform.SetPositionX(target.position.x);
    }
}
