/*
 * One opponent row in the arena list. The fight button and the player avatar both open the fight
 * window for the stored _data: the button passes showFightBtn true and the avatar passes false.
 * UpdateInfo must run before either click.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

public class ArenaFighterItem : UIElement
{
    [UIViewBinding]
    private uiArenaFighterItem ui;
    private CommonPlayerItem _player = new CommonPlayerItem();
    private ActivityRankData _data;
    private readonly Color COLOR_TEXT_RED = "FF5050".HexToColor(1);
    
    public ActivityRankData RankData => _data;

    protected override async ET.ETTask OnAwake()
    {
        ui.btn_fight.onClick.AddListener(() =>
        {
            OnClickFight(true);
        });
        // Awaited, so the avatar's click action is registered only after the child has finished
        // awaking.
        await _player.Awake(transform.Find("#CommonPlayerItem#").gameObject, this);
        _player.SetOnClickAction(()=>
        {
            OnClickFight(false);
        });
    }

   

    protected override void OnDestroy()
    {
        _player.Destroy();
    }

    public void UpdateInfo(ActivityRankData data)
    {
        this._data = data;

        _player.UpdateInfo(data);
        // True when the opponent's Power exceeds the player's; it colours the power with
        // COLOR_TEXT_RED and hides the red dot.
        bool powerLower = data.Power > BattleCfgHelper.PlayerBattleInfo.Power;
        ui.txt_name.SetText(data.Name);
        ui.txt_score.text = ((int) data.Score).ToString();
        ui.txt_power.SetCurrencyCountText((long)data.Power);
        ui.txt_power.SetColor(powerLower?COLOR_TEXT_RED: Color.white);
        
        ui.txt_fight_consume_MyText.text = ArenaCfgHelper.Const.FightConsumeCount.ToString();
        
        // The red dot needs the opponent's Power to be no higher than the player's and at least
        // one arena dungeon ticket.
        ui.obj_fight_red.SetActive(!powerLower && DungeonCfgHelper.GetTicketNum(ArenaCfgHelper.ARENA_DUNGEON_ID)>0);
        ui.img_flag.SetActive(_data.Flag!=0);
        
        // Any nonzero flag shows the image, but only values above 1000 replace its sprite with
        // that prop's icon.
        if (_data.Flag != 0 && _data.Flag > 1000)
        {
            ui.img_flag.SetPropSprite(_data.Flag);
        }
            
    }
    
    private void OnClickFight(bool showFightBtn)
    {
        GameEntity.Arena.OpenUIArenaPlayerFightWindow(_data,showFightBtn, ArenaPlayerFightWinOpenSource.Arena);
    }
    
    public GameObject GuideGetFightBtn()
    {
        return ui.guideNode.gameObject;
    }
}
