/*
 * Shows a read-only profile card for one player: score, rank, power, role figure, battle
 * attributes, gear, pet and flag, plus an arena fight button and reward previews. OnAwake wires
 * the buttons and builds the child item wrappers once. InitView then decides whether the card
 * belongs to the local account, stores its inputs in a ParamsInfo and calls UpdateInfo, which
 * hands each part to a Show* method. The open source (arena, activity terrain, Christmas, sprint
 * and others) decides which score, rank and reward parts appear. Event handlers later redraw the
 * name and role figure from the stored ParamsInfo.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Google.Protobuf.Collections;
using Dortario.Framework;
using Dortario.Game.Battle;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.window_ui_arena_player_fight)]
public class UIArenaPlayerFightWindow : UIWindow
{
    [UIViewBinding] private uiUIArenaPlayerFightWindow ui;

    /// <summary>
    /// One wrapper per child of tf_equipInfo, built in InitItem; item at index i shows equipment
    /// slot i + 1.
    /// </summary>
    private List<UIEquipSlotItem> _equipItemList = new();
    /// <summary>
    /// One wrapper per child of tf_tacticalEquip, built in InitItem in child order.
    /// </summary>
    private List<UITacticalEquipItem> _tacticalItemList = new List<UITacticalEquipItem>();

    /// <summary>
    /// Order must match the text children of tf_attrInfo: ShowAttrInfo pairs the i-th text with the
    /// i-th entry here, so the text count must not exceed these six.
    /// </summary>
    private List<BattleAttributeEnum> attrList = new List<BattleAttributeEnum>()
    {
        BattleAttributeEnum.HP,
        BattleAttributeEnum.ATK,
        BattleAttributeEnum.DODGE,
        BattleAttributeEnum.COMBO,
        BattleAttributeEnum.CRIT,
        BattleAttributeEnum.STUN,
    };

    /// <summary>
    /// Text children of tf_attrInfo in hierarchy order, collected in InitItem.
    /// </summary>
    private List<Text> _attrItemList = new List<Text>();
    private UIPetBaseItem _petItem;
    private UIFlagBaseItem _flagItem;

    /// <summary>
    /// Read on every use, so it follows the current terrain rather than the one at open time.
    /// </summary>
    private bool isInAct => GameEntity.Terrain.IsActivityTerrain;

    /// <summary>
    /// Inputs of the last InitView; UpdateInfo and OnRoleChange read from it, and it stays null
    /// until InitView runs.
    /// </summary>
    private ParamsInfo paramInfo { get; set; }
    
    /// <summary>
    /// When true, name, score, power, role and gear come from local data instead of the passed
    /// records.
    /// </summary>
    private bool IsMyself { get; set; }

    private const float ATTR_DELTA = 5;

    /// <summary>
    /// Set by InitView; picks the score text, hides score and rank for Christmas, and skips the
    /// reward score for sprint and terrain.
    /// </summary>
    private ArenaPlayerFightWinOpenSource uiSource;
    
    /// <summary>
    /// Item wrappers are built here, before any InitView, because UpdateInfo writes into them.
    /// </summary>
    protected override async ETTask OnAwake()
    {
        ui.btn_close.onClick.AddListener(ToCloseWindow);
        ui.btn_fight.onClick.AddListener(OnClickFight);
        ui.btn_attr_info.onClick.AddListener(OnClickAttrDetail);

        await InitItem();

        // The small score icon uses the terrain's milestone icon inside an activity terrain; the
        // big reward icon uses the arena icon in every case.
        if (GameEntity.Terrain.IsActivityTerrain)
        {
            var tipPath = ActivityTerrainCfgHelper.GetMilestonePointIconPath(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
            ui.img_score.SetSpritePath(tipPath);
        }
        else
        {
            ui.img_score.SetSpritePath(ArenaCfgHelper.Const.ArenaScoreIconPath);
        }

        ui.img_score_big.SetSpritePath(ArenaCfgHelper.Const.ArenaScoreIconPath);

        ui.btn_reward_1.onClick.AddListener(OnClickRewardBox1);
        ui.btn_reward_2.onClick.AddListener(OnClickRewardBox2);
        ui.btnChangeName.AddListener(BtnChangeName);
    }

    /// <summary>
    /// Destroys each wrapper that InitItem created.
    /// </summary>
    protected override void OnDestroy()
    {
        for (int i = 0; i < _equipItemList.Count; i++)
        {
            _equipItemList[i].Destroy();
        }

        _petItem.Destroy();
        _flagItem.Destroy();
        for (int i = 0; i < _tacticalItemList.Count; i++)
        {
            _tacticalItemList[i].Destroy();
        }
    }

    /// <summary>
    /// A given rankData decides IsMyself: a non-robot entry (RobotId 0) whose Code equals the local
    /// Uid. Without rankData the local Uid is compared with userInfo's base Code instead.
    /// </summary>
    public void InitView(UserInfo userInfo, ActivityRankData rankData, BattleInfo? battleInfo,bool showFightBtn ,ArenaPlayerFightWinOpenSource  uiSource)
    {
        bool isMyself;
        if (rankData != null)
        {
            isMyself = rankData.RobotId == 0 && GameEntity.Account.AccountInfo.Uid == rankData.Code;

            //竞技场的时候判断下如果是自己，取本地排名数据
            if (uiSource == ArenaPlayerFightWinOpenSource.Arena && isMyself)
            {
                rankData = GameEntity.Arena.OwnRankData;
            }
        }
        else
        {
            isMyself = GameEntity.Account.AccountInfo.Uid == userInfo.BaseInfo.Code;
        }

        // For the local account the detail comes from locally held data, not userInfo, so gear and
        // pet match current state.
        UserDetailInfo userDetailInfo = isMyself ? GameEntity.DataCtrl.UserDetailInfo.DetailInfo : userInfo.Detail;
        paramInfo = new ParamsInfo()
        {
            data = userInfo,
            userDetailInfo = userDetailInfo,
            data_rank = rankData,
            battleInfo = battleInfo,
            showFightBtn = showFightBtn,
        };
        IsMyself = isMyself;
        
        this.uiSource = uiSource;

        // Renaming is offered only on the local account's own card and not from the Christmas
        // source.
        ui.btnChangeName.SetActive(IsMyself && uiSource != ArenaPlayerFightWinOpenSource.Christmas);

        UpdateInfo();
    }
    
    /// <summary>
    /// Plain profile form: no rank entry, no battle info and no fight button, so the attribute
    /// panels stay hidden and IsMyself is decided from userInfo.
    /// </summary>
    public void InitView(UserInfo userInfo,ArenaPlayerFightWinOpenSource  uiSource)
    {
        InitView(userInfo,null,null,false, uiSource);
    }

    /// <summary>
    /// Runs once per window. Equipment slots are awaited in order; tactical items are started
    /// without awaiting, so they may finish after this returns.
    /// </summary>
    private async ETTask InitItem()
    {
        for (int i = 0; i < ui.tf_attrInfo.childCount; i++)
        {
            _attrItemList.Add(ui.tf_attrInfo.GetChild(i).GetComponent<Text>());
        }

        for (int i = 0; i < ui.tf_equipInfo.transform.childCount; i++)
        {
            UIEquipSlotItem equipItem = new UIEquipSlotItem();
            await equipItem.Awake(ui.tf_equipInfo.transform.GetChild(i).gameObject);
            _equipItemList.Add(equipItem);
        }

        // tf_petAndMedal must hold the pet slot as child 0 and the flag slot as child 1.
        Transform petTransform = ui.tf_petAndMedal.transform.GetChild(0);
        Transform flagTransform = ui.tf_petAndMedal.transform.GetChild(1);
        _petItem = new UIPetBaseItem(petTransform.gameObject);
        _flagItem = new UIFlagBaseItem(flagTransform.gameObject);

        for (int i = 0; i < ui.tf_tacticalEquip.childCount; i++)
        {
            UITacticalEquipItem tacticalItem = new UITacticalEquipItem();
            tacticalItem.Awake(ui.tf_tacticalEquip.GetChild(i).gameObject).Coroutine();
            _tacticalItemList.Add(tacticalItem);
        }
    }

    /// <summary>
    /// Rebuilds the whole card from paramInfo, so InitView must have set it. Local data wins when
    /// IsMyself; otherwise rank-entry fields win over base-info fields when a rank entry exists.
    /// </summary>
    private void UpdateInfo()
    {
        UserBaseInfo _userBaseInfo = paramInfo.data.BaseInfo;
        UserDetailInfo _userDetailInfo = paramInfo.userDetailInfo;
        ActivityRankData _data_rank = paramInfo.data_rank;
        BattleInfo? _battleInfo = paramInfo.battleInfo;
        bool _showFightBtn = paramInfo.showFightBtn;
        
        ui.bg_reward.SetActive(_showFightBtn);
        // Name order: local player name if IsMyself, else the rank entry Name, else base NickName.
        ui.txt_name.text = IsMyself? GameEntity.DataCtrl.PlayerData.GetName() : (_data_rank?.Name ?? _userBaseInfo.NickName);
        // Level takes the rank entry Level, else base BattleLv; e.g. no rank entry and BattleLv 12
        // shows Lv.12.
        ui.txt_level.text = $"Lv.{_data_rank?.Level ?? _userBaseInfo.BattleLv}";

        bool isChristmas = uiSource == ArenaPlayerFightWinOpenSource.Christmas;
        // Child 0 of detailInfoNode holds the score row and child 1 the rank row; Christmas hides
        // both.
        Transform item0 = ui.detailInfoNode_Image.transform.GetChild(0);
        if (isChristmas)
        {
            if (item0 != null)
                item0.SetActive(false);
        }
        else  
        {
            if (item0 != null)
                item0.SetActive(true);
        
            // Arena shows the icon with txt_score; every other source uses txt_score_1 instead.
            ui.txt_score.SetActive(uiSource == ArenaPlayerFightWinOpenSource.Arena);
            ui.img_score.SetActive(uiSource == ArenaPlayerFightWinOpenSource.Arena);
            ui.txt_score_1.SetActive(uiSource != ArenaPlayerFightWinOpenSource.Arena);
            
            // A missing rank entry reads as score 0.
            double data_rank_score = _data_rank?.Score ?? 0;
            if (uiSource == ArenaPlayerFightWinOpenSource.AcitivityTerrain)
            {
                // In activity terrain the local account's milestone score replaces the rank score.
                var score = IsMyself? GameEntity.DataCtrl.ActivityTerrain.MilestoneScore : data_rank_score;
                ui.txt_score_1.SetCurrencyCountText(score, "");
            }
            else if (uiSource == ArenaPlayerFightWinOpenSource.Arena)
                ui.txt_score.SetCurrencyCountText(data_rank_score);
            else
                ui.txt_score_1.SetCurrencyCountText(data_rank_score, "");
        }

        Transform item1 = ui.detailInfoNode_Image.transform.GetChild(1);
        if (isChristmas)
        { 
            if (item1 != null)
                item1.SetActive(false);
        }
        else
        {
            if (item1 != null)
                item1.SetActive(true);
            // No rank entry yields 0, which prints as "0"; only a negative index switches to the
            // Common_rank_0 text id.
            int rank = _data_rank?.Index ?? 0;
            if (rank < 0)
            {
                ui.txt_rank.SetTextID("Common_rank_0");
            }
            else
            {
                ui.txt_rank.SetText(rank.ToString());
            }
        }

        // The third row is hidden for every source.
        Transform item2 = ui.detailInfoNode_Image.transform.GetChild(2);
        if (item2 != null)
            item2.SetActive(false);
        // Power: local battle power if IsMyself, else rank entry Power, else base Power.
        double power = IsMyself? BattleCfgHelper.PlayerBattleInfo.Power : _data_rank?.Power ?? _userBaseInfo.Power;
        ui.txt_power.SetCurrencyCountText(power);

        // A flag id of 0 means no arena flag, so the icon is hidden.
        int flagPropId = _data_rank?.Flag ?? _userBaseInfo.ArenaFlagPropId;
        ui.img_arena_flag.SetActive(flagPropId != 0);
        if (flagPropId != 0)
        {
            ui.img_arena_flag.SetPropSprite(flagPropId);
        }

        ShowPlayerRoleSpine(_data_rank, _userBaseInfo, _userDetailInfo);
        
        // With battle info the background grows from 960 to 1140 high to fit the attribute block
        // and best-attribute tags; without it both are hidden.
        if (_battleInfo != null)
        {
            ui.bgNode.rectTransform.sizeDelta = new Vector2(881,1140);
            ShowAttrInfo(true,_battleInfo.Value);
            var bestEnums = BattleInfoExtend.GetBestBattleAttributeEnums(_battleInfo.Value);
            ShowBestAttributes(true,bestEnums);
        }     
        else
        {
            ShowAttrInfo(false,default(BattleInfo));
            ui.bgNode.rectTransform.sizeDelta = new Vector2(881,960);
            ShowBestAttributes(false,null);
        }

        // Each call reads a field of _userDetailInfo, so InitView must supply a detail (local
        // detail or userInfo.Detail).
        ShowEquipInfo(_userDetailInfo.EquipData);
        ShowTacticalEquipInfo(_userDetailInfo.TacticalEquipData);
        ShowPetInfo(_userDetailInfo.PetData);
        ShowFlagInfo(_userDetailInfo.FlagData);
        ShowRewardInfo(_data_rank);
    }

    /// <summary>
    /// Robot rank entries (RobotId &gt; 0) replace gear and skin with the configured robot's base
    /// equips and skin flag.
    /// </summary>
    private void ShowPlayerRoleSpine(ActivityRankData _data_rank, UserBaseInfo _userBaseInfo, UserDetailInfo _userDetailInfo)
    {
        int roleId = IsMyself ? GameEntity.DataCtrl.PlayerData.GetCurrentRoleId() : _data_rank?.RoleId ?? _userBaseInfo.RoleId;
        var equipInfo = IsMyself ? GameEntity.DataCtrl.Equip.GearIngEquipData : _userDetailInfo.EquipData;
        var isShowSkin = IsMyself ? GameEntity.DataCtrl.PlayerData.IsShowSkin : _userDetailInfo.IsShowSkin;
        if (_data_rank?.RobotId > 0)
        {
            ArenaRobotCfgHelper.TryGetRobotInfo(_data_rank.RobotId, out var robotInfo);
            equipInfo = robotInfo.BaseEquips;
            isShowSkin = robotInfo.IsShowSkin;
        }
        // Floors the role id to 1, e.g. a rank entry with RoleId 0 is drawn as role 1.
        roleId = Mathf.Max(roleId, 1);
        ui.sg_player.ShowPlayerRoleSpine(roleId, equipInfo,"normal/idle",isShowSkin);
    }

    /// <summary>
    /// Writes each text of _attrItemList with the name and value of the attribute at the same index
    /// in attrList.
    /// </summary>
    private void ShowAttrInfo(bool showNode, BattleInfo _battleInfo)
    {
        ui.attrInfoNode.gameObject.SetActive(showNode);
        if (!showNode)
            return;
        
        for (int i = 0; i < _attrItemList.Count; i++)
        {
            Data_Battle_Attribute attributeCfg = BattleAttributeCfgHelper.GetAttrCfg(attrList[i]);

            double baseValue = _battleInfo.GetValueByAttribute(attrList[i]);
            string valueStr = "";
            string unitStr = "";
            // Basic attributes use the compact currency format; other types round to two decimals
            // with a percent sign, e.g. 12.3456 shows 12.35%.
            if (attributeCfg.AttrType == AttributeType.Basic)
            {
                valueStr = UnitUtils.ConvertCurrencyFormatDynamic(baseValue, false,false);
            }
            else
            {
                valueStr = Math.Round(baseValue,2).ToString();
                unitStr = "%";
            }

            _attrItemList[i].SetText(BattleAttributeCfgHelper.GetAttrName(attrList[i]) + "： <color=#FFFFFF>" + valueStr + unitStr + "</color>");
        }
    }

    /// <summary>
    /// Reuses the existing tag children: the first bestEnums.Length are filled, extra children are
    /// hidden, and attributes beyond the child count get no tag.
    /// </summary>
    private void ShowBestAttributes(bool showNode, BattleAttributeEnum[] bestEnums)
    {
        ui.tf_attrTagList_ContentSizeFitter.gameObject.SetActive(showNode);
        
        if (!showNode || bestEnums == null)
            return;
     
        //初始化 Item
        var parent = ui.tf_attrTagList_ContentSizeFitter.transform;
        for (int i = 0; i < parent.childCount; i++)
        {
            var item = parent.GetChild(i);
            if (i >= bestEnums.Length)
            {
                item.SetActive(false);
            }
            else
            {
                item.SetActive(true);
                SetBestAttrItem(item, bestEnums[i]);
            }
        }

        // Rebuilds the layout now so the fitter size matches the tags just toggled, instead of
        // waiting for the next layout pass.
        LayoutRebuilder.ForceRebuildLayoutImmediate(parent.GetComponent<RectTransform>());
    }
    
    private void SetBestAttrItem(Transform trans ,BattleAttributeEnum attributeEnum)
    {
        // Child 0 of a tag holds its label text.
        var text = trans.GetChild(0).GetComponent<MyText>();
        text.SetText(BattleAttributeCfgHelper.GetAttrName(attributeEnum));

        //改变背景图大小
        float width = text.GetComponent<RectTransform>().rect.width;
        Rect backRect = trans.GetComponent<RectTransform>().rect;
        backRect.width = width + 10;
    }

    /// <summary>
    /// Slots are numbered from 1: item i shows key i + 1; a missing key or a null map clears the
    /// item by passing null.
    /// </summary>
    private void ShowEquipInfo(MapField<int, EquipSlotData> equipInfo)
    {
        for (int i = 0; i < _equipItemList.Count; i++)
        {
            if (equipInfo != null && equipInfo.TryGetValue(i + 1, out var equipSlotData))
            {
                _equipItemList[i].UpdateInfoByEquipSlotData(i + 1, equipSlotData);
            }
            else
            {
                //不存在的装备槽
                _equipItemList[i].UpdateInfoByEquipSlotData(i + 1, null);
            }
        }
    }
    
    /// <summary>
    /// Tactical gear is shown in the map's enumeration order, not by key; items beyond the entry
    /// count are cleared with null.
    /// </summary>
    private void ShowTacticalEquipInfo(MapField<int, TacticalEquip> tacticalEquipData)
    {
        // Temporary list taken from a pool and returned at the end.
        List<TacticalEquip> tacticalEquipList = ListPool<TacticalEquip>.Get();
        
        foreach (var pair in tacticalEquipData)
        {
            tacticalEquipList.Add(pair.Value);
        }
        
        for (int i = 0; i < _tacticalItemList.Count; i++)
        {
            if (tacticalEquipData != null && i < tacticalEquipList.Count)
            {
                _tacticalItemList[i].UpdateInfoByTacticalEquip(tacticalEquipList[i]);
            }
            else
            {
                //不存在的装备槽
                _tacticalItemList[i].UpdateInfoByTacticalEquip(null);
            }
        }
        
        ListPool<TacticalEquip>.Release(tacticalEquipList);
    }

    private void ShowPetInfo(Pet pet)
    {
        _petItem.UpdateInfo(pet);
    }

    private void ShowFlagInfo(PlayerUsingFlag flag)
    {
        _flagItem.UpdateInfo(flag);
    }

    /// <summary>
    /// Shows the score a victory would add, cast to int; skipped inside activity terrain and for
    /// the sprint source, leaving the text unchanged.
    /// </summary>
    private void ShowRewardInfo(ActivityRankData _data_rank)
    {
        if (isInAct || uiSource == ArenaPlayerFightWinOpenSource.SprintAct)
            return;
        
        double score = _data_rank?.Score ?? 0;
        ui.txt_score_add.text = ((int)GameEntity.Arena.ChallengeVictoryCanGetScore(score)).ToString();
    }
    
    /// <summary>
    /// Opens the detailed stats window only when battle info was supplied.
    /// </summary>
    private void OnClickAttrDetail()
    {
        if(!paramInfo.battleInfo.HasValue)
            return;
        
        GameEntity.UICtrl.OpenWindow<UIPlayerDataWindow>(win =>
        {
            win.InitView(paramInfo.battleInfo.Value);
        });
    }

    /// <summary>
    /// Checks in order: the arena activity is open (else shows a tip with the season id), then
    /// TryConsumeTicketNum for the arena dungeon; only when both pass does an arena battle start.
    /// </summary>
    private void OnClickFight()
    {
        if (!GameEntity.Activity.ActivityIsOpen(ActivityIdEnum.Arena))
        {
            var lan = GameEntity.LanguageCtrl.GetById("Tips_36");
            string info = string.Format(lan, GameEntity.Arena.ArenaServerSeasonId);
            GameEntity.TipCtrl.Tip(info);
            return;
        }

        if (!DungeonCfgHelper.TryConsumeTicketNum(ArenaCfgHelper.ARENA_DUNGEON_ID, (uint)ArenaCfgHelper.Const.FightConsumeCount))
            return;
        
        GameEntity.Battle.StartBattle(BattleType.Arena).Coroutine();
    }
    
    /// <summary>
    /// Opens the box detail for the chest prop id; OnClickRewardBox2 does the same with the AD
    /// chest prop id.
    /// </summary>
    private void OnClickRewardBox1()
    {
        GameEntity.UICtrl.OpenWindow<UIBossBoxDetailWindow>(win =>
        {
            win.InitView(ArenaCfgHelper.Const.ChestPropId);
        });
    }

    private void OnClickRewardBox2()
    {
        GameEntity.UICtrl.OpenWindow<UIBossBoxDetailWindow>(win =>
        {
            win.InitView(ArenaCfgHelper.Const.ADChestPropId);
        });
    }

    void BtnChangeName()
    {
        GameEntity.UICtrl.OpenWindow<UIChangeNameWindow>();
    }

    #region Event

    /// <summary>
    /// Only the local account's card follows name changes; other names come from the passed
    /// records.
    /// </summary>
    [EventBinding(GameEventDefines.Player_Name_Change)]
    private void OnPlayerNameChange(BaseEventArgs args)
    {
        if (!IsMyself)
            return;

        ui.txt_name.text = GameEntity.DataCtrl.PlayerData.GetName();
    }

    /// <summary>
    /// Both role and skin-visibility changes redraw the figure; skipped while the window is closed
    /// or before InitView has stored paramInfo.
    /// </summary>
    [EventBinding(GameEventDefines.Player_Role_Change)]
    [EventBinding(GameEventDefines.Player_Role_IsShowSkin_Change)]
    private void OnRoleChange(BaseEventArgs args)
    {
        if (!IsOpening)
            return;
        
        if(paramInfo == null)
            return;

        ShowPlayerRoleSpine(paramInfo.data_rank, paramInfo.data.BaseInfo, paramInfo.userDetailInfo);
    }

    #endregion
}

/// <summary>
/// Keeps InitView's arguments for later redraws; data_rank and battleInfo may be absent.
/// </summary>
class ParamsInfo
{
    public UserInfo data;
    public UserDetailInfo userDetailInfo;
    public ActivityRankData data_rank = null;
    public BattleInfo? battleInfo = null;
    public bool showFightBtn;
}
