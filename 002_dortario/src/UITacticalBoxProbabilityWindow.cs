/*
 * Shows the drop chance of each equipment quality for one tactical chest level and lets the player
 * step through levels with arrow buttons. The level field is reset to the stored chest level on
 * awake and before each show. The arrows move it between 1 and the highest configured level. Every
 * change goes through RefreshUI, which reads that level's chest config and rewrites the level
 * text, the percentage rows and the arrow visibility.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

[UIWindowConfigBinding(24)]
public class UITacticalBoxProbabilityWindow : UIWindow
{
    [UIViewBinding]
    private uiUITacticalBoxProbabilityWindow ui;

    /// <summary>
    /// Level being browsed; it can differ from the stored chest level while the arrows are in use.
    /// </summary>
    private int level;

    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.onClick.AddListener(OnCloseBtnClick);
        ui.LeftArrowBtn.onClick.AddListener(OnLeftArrowBtnClick);
        ui.RightArrowBtn.onClick.AddListener(OnRightArrowBtnClick);
        InitLevel();
        RefreshUI();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // 进来时，先等级设置为当前等级
        InitLevel();
        RefreshUI();
    }

    protected override void OnDestroy()
    {
    }

    private void InitLevel()
    {
        level = GameEntity.DataCtrl.Tactical.GetChestLv();
    }

    private void RefreshUI()
    {
        var cfg = TacticalCfgHelper.GetChestCfg(level);
        // A missing config returns early, so the previous texts and arrow states stay on screen.
        if (cfg == null)
        {
            Debug.LogError($"[{nameof(UITacticalBoxProbabilityWindow)}] 不存在等级为{level}的战术宝箱配置");
            return;
        }

        ui.Level.SetText($"Lv.{level}");
        var qualitys = Enum.GetValues(typeof(EquipQuality));
        var probabilityGroup = ui.ProbabilityItemGroup.transform;
        // Child i shows the quality at enum index i + 1, so the group must have fewer children
        // than EquipQuality has values.
        for (int i = 0; i < probabilityGroup.childCount; i++)
        {
            var child = probabilityGroup.GetChild(i);
            var probability = cfg.GetProbabilityByQuality((EquipQuality)qualitys.GetValue((i + 1))); // 0是无品质(不显示)
            // The chance is a fraction: 0.123456 becomes 12.3456, which rounds to two places as
            // "12.35%", and 0.05 gives "5%".
            child.Find("Probability").GetComponent<Text>().SetText($"{Math.Round(probability * 100, 2)}%");
        }

        ui.LeftArrowBtn.gameObject.SetActive(level > 1);
        ui.RightArrowBtn.gameObject.SetActive(level < TacticalCfgHelper.GetMaxChestLv());
    }

    private void OnCloseBtnClick()
    {
        ToCloseWindow();
    }

    private void OnLeftArrowBtnClick()
    {
        if (level <= 1)
        {
            return;
        }

        level--;
        RefreshUI();
    }

    private void OnRightArrowBtnClick()
    {
        if (level >= TacticalCfgHelper.GetMaxChestLv())
        {
            return;
        }

        level++;
        RefreshUI();
    }
}
