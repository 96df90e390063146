/*
 * Boss detail window shown before a boss fight. On each show it finds the challenging boss, its
 * chapter and level, the two chest prop ids and the boss BattleInfo, then fills the profile and
 * the level record from them. OnAwake wires the buttons once; OnBeforeShow calls InitView, which
 * must set battleInfo before RefreshUI because every profile and record setter reads it. The Spine
 * portrait loads asynchronously without holding up the rest of the refresh. The buttons open the
 * player-data view or the chest detail window for either chest, or they start an Explore battle
 * and close.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.Game.Battle;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIBossDetailWindow)]
public class UIBossDetailWindow : UIWindow
{
    [UIViewBinding]
    private uiUIBossDetailWindow ui;

    /// <summary>
    /// The order fixes which DataGrid child shows which attribute: child 0 shows HP and child 5
    /// shows STEAL.
    /// </summary>
    private readonly List<BattleAttributeEnum> showAttrs =
        new List<BattleAttributeEnum>
    {
        BattleAttributeEnum.HP,
        BattleAttributeEnum.ATK,
        BattleAttributeEnum.COMBO,
        BattleAttributeEnum.CRIT,
        BattleAttributeEnum.REGEN,
        BattleAttributeEnum.STEAL,
    };

    int bossID;
    int monsterId;
    int chestLeftPropId;
    int chestRightPropId;
    Data_Battle_Boss thisBossData;
    BattleInfo battleInfo;

    /// <summary>
    /// Horizontal padding per side for a best-attribute tag; SetBestAttrItem computes the text
    /// width plus twice this, e.g. 60 → 70.
    /// </summary>
    const float ATTR_DELTA = 5f;

    int chapter;
    int level;

    Text2DOutline outliner;
    /// <summary>
    /// Read fresh on every access, so it gives the player's current power rather than a value taken
    /// at show time.
    /// </summary>
    double myPower => BattleCfgHelper.PlayerBattleInfo.Power;

    protected override async ETTask OnAwake()
    {
        ui.InfoBtn.AddListener(OnClickInfo);
        ui.FightBtn.AddListener(OnClickFight);
        ui.chestLeft.AddListener(OnClickLeftChest);
        ui.chestRight.AddListener(OnClickRightChest);
        ui.CloseBtn.onClick.AddListener(ToCloseWindow);
        // Looked up only once; later shows reuse the cached outline.
        if (outliner == null)
        {
            outliner = ui.txtPower_MyText.GetComponent<Text2DOutline>();
        }
    }

    protected override void OnDestroy()
    {
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        InitView();
    }
    protected override ETTask OnAfterShow(params object[] args)
    {
        return base.OnAfterShow(args);
    }

    private void InitView()
    {
        this.bossID = BossCfgHelper.GetChallengingBossId();
        this.monsterId = BossCfgHelper.GetBossMonsterId(this.bossID);

        var chapterAndLevel = GameEntity.DataCtrl.Battle.GetChallengingChapterAndLv();
        this.chapter = chapterAndLevel.chapterId;
        this.level = chapterAndLevel.lv;
        var chestPropIds = BossCfgHelper.GetLvChestPropIds(chapter, level);
        this.chestLeftPropId = chestPropIds.chestPropId;
        this.chestRightPropId = chestPropIds.adChesPropId;

        var result = BossCfgHelper.GetBossKeyAndBattleInfo(this.bossID);
        this.battleInfo = result.battleInfo;

        RefreshUI();
    }

    private void RefreshUI()
    {
        this.InitBossProfile();
        this.InitLevelRecord();
         
    }

    private void InitBossProfile()
    {
        this.SetBossName();
        this.SetBossDangerText();
        this.SetBossProfileSpine();
        this.SetBestAttributes();
        this.SetBossData();
    }

    private void SetBossName()
    {
        this.ui.BossName.SetText(BossCfgHelper.GetBossName(this.bossID));
    }

    private void SetBossDangerText()
    {
        // Only strictly greater power counts as safe, so equal power shows the danger label. Only
        // one of the two labels is active at a time.
        bool isSafe = BattleCfgHelper.PlayerBattleInfo.Power > battleInfo.Power;
        this.ui.txtSafe.SetActive(isSafe);
        this.ui.txtDanger.SetActive(!isSafe);
        if (isSafe)
        {
            this.ui.txtSafe.SetText("(" + GameEntity.LanguageCtrl.GetById("Common_77") + ")");
        }
        else
        {
            this.ui.txtDanger.SetText("(" + GameEntity.LanguageCtrl.GetById("Common_76") + ")");
        }
    }

    private void SetBestAttributes()
    {
        // The list has a fixed number of child tags. The first bests.Length children are filled
        // and shown and the rest are hidden, e.g. four children and two bests show two. Bests
        // beyond the child count are not shown.
        var bests = battleInfo.GetBestBattleAttributeEnums();
        var list = ui.BestAttrList_ContentSizeFitter.transform;
        for (int i = 0; i < list.childCount; i++)
        {
            var item = list.GetChild(i);
            if (i >= bests.Length)
            {
                item.SetActive(false);
            }
            else
            {
                item.SetActive(true);
                SetBestAttrItem(item, bests[i]);
            }
        }
        // Rebuilds now so the content size fitter resizes the list in this frame, after the
        // children were toggled.
        LayoutRebuilder.ForceRebuildLayoutImmediate(list.GetComponent<RectTransform>());
    }

    private void SetBestAttrItem(Transform trans, BattleAttributeEnum attributeEnum)
    {
        var txtTrans = trans.GetChild(0);
        txtTrans.GetComponent<MyText>().SetText(BattleAttributeCfgHelper.GetAttrName(attributeEnum));
        float width = txtTrans.GetComponent<RectTransform>().rect.width;
        Rect size = trans.GetComponent<RectTransform>().rect;
        size.width = width + ATTR_DELTA * 2;
    }

    private void SetBossData()
    {
        // DataGrid must have at least as many children as showAttrs (six), since GetChild is
        // indexed by attribute position.
        for (int i = 0; i < showAttrs.Count; i++)
        {
            var attrEnum = showAttrs[i];
            var item = ui.DataGrid.transform.GetChild(i);
            SetDataItem(item, attrEnum);
        }
    }

    private void SetDataItem(Transform tempItem, BattleAttributeEnum attributeEnum)
    {
        var attrName = BattleAttributeCfgHelper.GetAttrName(attributeEnum);
        var attrValue = battleInfo.GetValueStrByAttribute(attributeEnum);
        // Rich-text label with the attribute name in brown and the value in white.
        tempItem.GetComponent<MyText>().SetText($"<color=#764D2F>{attrName}：</color><color=#FFFFFF>{attrValue}</color>");
    }

    private void InitLevelRecord()
    {
        this.ui.LevelNum.SetText($"{this.chapter}-{this.level}");

        this.ui.txtPower_MyText.SetCurrencyCountText(battleInfo.Power);
        // Below the boss power the text turns red; equal or above, it turns green.
        if (myPower < battleInfo.Power)
        {
            UIHelper.SetText2DOutlineColorDarkRed(this.outliner);
            this.ui.txtPower_MyText.color = ColorUtils.HexToColor("FF5050");//深红色
        }
        else
        {
            UIHelper.SetText2DOutlineColorGreen(this.outliner);
            this.ui.txtPower_MyText.color = ColorUtils.HexToColor("85FF4F");//绿色
        }
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.powerPanel.GetComponent<RectTransform>());
    }

    private void SetBossProfileSpine()
    {
        // Fire-and-forget: RefreshUI continues without waiting for the skeleton to load.
        SetBossProfileSpineAsync().Coroutine();
    }

    private async ETTask SetBossProfileSpineAsync()
    {
        var result = BossCfgHelper.GetBossSkeletonAssetPathAndSkin(this.bossID);
        var skeletonAssetPath = result.assetPath;
        var skin = result.skin;
        await SpineExtension.SetDataAssetAsync(ui.spineMonster, skeletonAssetPath, skin);
        ui.spineMonster.Play(SpineConst.GetAnimName(MonsterAnim.Idle, monsterId), 0, true);

        // Called after the new skeleton data is set, so the shadow follower binds to the bones of
        // the loaded skeleton.
        ui.shadow_BoneFollowerGraphic.Initialize(); //need this
    }

    private void OnClickInfo()
    {
        GameEntity.UICtrl.OpenWindow<UIPlayerDataWindow>(win =>
        {
            win.InitViewFromBoss(this.battleInfo);
        });
    }

    private void OnClickFight()
    {
        GameEntity.EventCtrl.TriggerEvent("Battle_Click_FightBtn");
        // The battle start is not awaited, and the window closes right after.
        GameEntity.Battle.StartBattle(BattleType.Explore).Coroutine();
        ToCloseWindow();
    }

    /// <summary>
    /// The left chest uses the level's regular chest prop id; the right one uses the ad chest prop
    /// id.
    /// </summary>
    private void OnClickLeftChest()
    {
        GameEntity.UICtrl.OpenWindow<UIBossBoxDetailWindow>(win =>
        {
            win.InitView(chestLeftPropId);
        });
    }

    private void OnClickRightChest()
    {
        GameEntity.UICtrl.OpenWindow<UIBossBoxDetailWindow>(win =>
        {
            win.InitView(chestRightPropId);
        });
    }

}
