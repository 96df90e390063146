/*
 * Keeps a UserBaseInfo record in step with game state. The constructor stores the record, picks
 * the arena flag from the backpack and subscribes handlers that reread level, battle level,
 * avatar, role, power and arena flag when their events fire. Code, name, VIP and InitPower are set
 * only by explicit calls, and UpdateData rereads battle level and power on demand.
 */
using Dortario.Framework;
using Dortario.PB;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Dortario.Game 
{
    public class UserBaseInfoService
    {
        private UserBaseInfo _userInfo;

        public UserBaseInfoService(UserBaseInfo userBaseInfo)
        {
            _userInfo = userBaseInfo;
            ResetArenaFlagData();
            GameEntity.EventCtrl.AddListener(GameEventDefines.Blueprint_ShopLv_Change, SetLevel);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Player_Lv_Change,SetBattleLv);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Player_Avatar_Change,SetAvatar);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Player_Role_Change,SetRoleId);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Battle_PlayerInfo_Change,SetPower);
            GameEntity.EventCtrl.AddListener(GameEventDefines.Event_ArenaFlagNumChanged, SetArenaFlagPropId);
        }
 
        public void UpdateData()
        {
            // The handlers ignore their argument, so passing null is enough to reread the values.
            SetBattleLv(null);  
            SetPower(null); 
        }

        /// <summary>
        /// The first arena flag prop in config order with at least one in the backpack becomes the
        /// flag; if there is none, the flag is set to 0.
        /// </summary>
        private void ResetArenaFlagData()
        {
            var arenaFlagPropIds = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.ArenaFlag);
            foreach (var id in arenaFlagPropIds)
            {
                if (GameEntity.BackpackCtrl.GetPropsCount(id) >= 1)
                {
                    _userInfo.ArenaFlagPropId = id;
                    return;
                }
            }
            
            _userInfo.ArenaFlagPropId = 0;
        }

        public void SetUserBaseInfo()
        {
            SetCode();
            SetName();
        }
        
        public void SetCode()
        {
            _userInfo.Code = GameEntity.Account.AccountInfo.Uid;
        }
        public void SetName()
        {
            _userInfo.NickName = GameEntity.Account.AccountInfo.Name;
        }
        
        public void SetAvatar(int avatarId)
        {
            _userInfo.Avatar = avatarId;
        }

        public void SetLevel(BaseEventArgs args)
        {
            _userInfo.Level = GameEntity.DataCtrl.Blueprint.GetLv();
        }

        public void SetBattleLv(BaseEventArgs args)
        {
            _userInfo.BattleLv = GameEntity.DataCtrl.PlayerData.GetLv();
        }

        public void SetPower(BaseEventArgs args)
        {
            _userInfo.Power = BattleCfgHelper.PlayerBattleInfo.Power;
        }

        public void InitPower()
        {
            // Only fills power while it is still 0 and saves right after; a nonzero stored power
            // is kept.
            if (_userInfo.Power == 0)
            {
                _userInfo.Power = BattleCfgHelper.PlayerBattleInfo.Power;
                GameEntity.DataCtrl.SaveData(false);
            }
        }
        
        public void SetArenaFlagPropId(BaseEventArgs args)
        {
            // Other event argument types are ignored. param2 true stores param1 as the flag prop,
            // false clears it to 0, and param3 is not read.
            if (args is EventArgsThree<int,bool,double> evet)
            {
                if (evet.param2)
                {
                    _userInfo.ArenaFlagPropId =  evet.param1;
                }
                else
                {
                    _userInfo.ArenaFlagPropId = 0;
                }
            }
        }
        
        public void SetVip(bool vip)
        {
            _userInfo.IsVip = vip;
        }
        
        /// <summary>
        /// The event overload rereads the current avatar from player data, while the int overload
        /// above stores the given ID directly.
        /// </summary>
        public void SetAvatar(BaseEventArgs args)
        {
            _userInfo.Avatar = GameEntity.DataCtrl.PlayerData.GetCurrentAvatarId();
        }
        
        public void SetRoleId(BaseEventArgs args)
        {
            _userInfo.RoleId = GameEntity.DataCtrl.PlayerData.GetCurrentRoleId();
        }
    }
}
