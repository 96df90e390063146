/*
 * Plays sound effects and switches background music in response to global game events. Each
 * handler is bound by attribute to one or more event names. Most handlers play a 2D clip by tag,
 * some only after checking the current main tab or an open window. Battle start and end start and
 * stop tab-specific battle music. Window show and hide events lower the terrain chapter music.
 */
using Dortario.Game.Battle;
using Dortario.Framework;

namespace Dortario.Game
{
    /// <summary>
    /// 音频相关事件监听
    /// </summary>
    public class AudioEventCenter : MonoEventBinder
    {
        /// <summary>
        /// The order-complete sound plays only while the Terrain or Store tab is current;
        /// completions seen elsewhere stay silent.
        /// </summary>
        [EventBindingAttribute("Event_OnTransactionCompleted")]
        void OnGreetingCustomers(BaseEventArgs args)
        {
            // 核心流程在地形 和 商店界面自动播放
            if (GameEntity.MainTab.CurrentTab != MainTabEnum.Terrain &&
                GameEntity.MainTab.CurrentTab != MainTabEnum.Store)
            {
                return;
            }
            
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.OrderComplete);
        }

        /// <summary>
        /// The feed sound plays only while the Explore tab is current.
        /// </summary>
        [EventBindingAttribute("Pet_Lv_Change")]
        void AfterPetFeed(BaseEventArgs args)
        {
            if (GameEntity.MainTab.CurrentTab != MainTabEnum.Explore)
            {
                return;
            }
            
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.FeedPet);
        }

        /// <summary>
        /// Plays only while the gear window is open, so builds triggered from elsewhere stay
        /// silent.
        /// </summary>
        [EventBindingAttribute("Blueprint_Gear_Build")]
        void OnGearBuild(BaseEventArgs args)
        {
            if (!GameEntity.UICtrl.HasOpen<UIGearWindow>())
            {
                return;
            }
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.BlueprintSynthesis);
        }

        [EventBindingAttribute("AD_GoldBubbleAdTrigger")]
        void OnADGoldShow(BaseEventArgs args)
        {
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.GetGoldLarge);
        }

        [EventBindingAttribute("AD_BubbleAdTrigger")]
        void OnADBubbleShow(BaseEventArgs args)
        {
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.AdResource);
        }

        [EventBindingAttribute("Event_AD_Watch_Success")]
        void OnADWatchSuccwess(BaseEventArgs args)
        {
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.RewardAd);
        }

        /// <summary>
        /// Plays on every player level change, with no tab or window check.
        /// </summary>
        [EventBindingAttribute("Player_Lv_Change")]
        void OnBattleLvChange(BaseEventArgs args)
        {
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.BattleLevelUp);
        }
        
        [EventBindingAttribute("Battle_Start")]
        void OnBattleStart(BaseEventArgs args)
        {
            // Arguments of any other shape are ignored. The int payload is cast to BattleType, and
            // None plays nothing at all.
            if (args is EventArgsOne<int> params1)
            {
                BattleType battleType = (BattleType) params1.param1;

                if (battleType == BattleType.None)
                {
                    return;
                }
                
                GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.BattleStart);

                // World boss battles reuse the arena BGM tag but on the Terrain tab; any other
                // battle type gets only the start sound.
                if (battleType == BattleType.Explore)
                {
                    GameEntity.AudioCtrl.PlayBGMByTab(AutoPlayTag.BattleBGM, MainTabEnum.Explore);
                }
                else if (battleType == BattleType.Arena)
                {
                    GameEntity.AudioCtrl.PlayBGMByTab(AutoPlayTag.ArenaBattleBGM, MainTabEnum.Challenge);
                }
                else if (battleType == BattleType.WorldBoss)
                {
                    GameEntity.AudioCtrl.PlayBGMByTab(AutoPlayTag.ArenaBattleBGM, MainTabEnum.Terrain);
                }
            }
        }

        [EventBindingAttribute("Battle_End")]
        void OnBattleEnd(BaseEventArgs args)
        {
            // Expects a (BattleType, BattleResult) pair; every result other than PlayerWin plays
            // the lose sound.
            if (args is EventArgsTwo<BattleType, BattleResult> params2)
            {
                BattleType battleType = params2.param1;
                BattleResult result = params2.param2;

                if (battleType == BattleType.None)
                {
                    return;
                }
                
                AutoPlayTag resultTag = result == BattleResult.PlayerWin
                    ? AutoPlayTag.BattleWin
                    : AutoPlayTag.BattleLose;
                
                GameEntity.AudioCtrl.Play2DAudioByTag(resultTag);

                // Stops the BGM started for Explore and Arena battles; no BGM is stopped here for
                // any other battle type.
                if (battleType == BattleType.Explore)
                {
                    GameEntity.AudioCtrl.StopBGMByTab(AutoPlayTag.BattleBGM, MainTabEnum.Explore);
                }
                else if (battleType == BattleType.Arena)
                {
                    GameEntity.AudioCtrl.StopBGMByTab(AutoPlayTag.ArenaBattleBGM, MainTabEnum.Challenge);
                }
            }
        }
        
        [EventBindingAttribute("Event_OnEmployeeHired")]
        void OnEmploeeHired(BaseEventArgs args)
        {
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.UIBoxIdleCharacter);
        }

        /// <summary>
        /// One handler serves three rank-change events and plays the same sound for each.
        /// </summary>
        [EventBindingAttribute("Blueprint_ShopRank_Change")]
        [EventBindingAttribute("Player_Rank_Change")]
        [EventBindingAttribute("Flag_Rank_Change")]
        void OnRankUp(BaseEventArgs args)
        {
            GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.RankUp);
        }

        /// <summary>
        /// 打开一个窗口自动降低背景音量窗口
        /// </summary>
        /// <param name="args"></param>
        [EventBindingAttribute("Event_UIAfterHide")]
        [EventBindingAttribute("Event_UIAfterShow")]
        void OnOpenWindow(BaseEventArgs args)
        {
            // 场景加载中，点击的都是需要加载的界面，这时候不需要播放降低背景音效
            if (GameEntity.GameSceneCtrl.IsLoadingScene)
            {
                return;
            }

            // 只有正在挑战地形关卡的时候需要降低背景音量
            if (GameEntity.DataCtrl.TerrainData == null ||
                GameEntity.DataCtrl.TerrainData.CurrentScene <= 0)
            {
                return;
            }

            // 地形界面才执行降低背景音效
            if (GameEntity.MainTab.CurrentTab != MainTabEnum.Terrain)
            {
                return;
            }
            
            // Volume is changed only when the playing BGM is the current chapter's own track, so
            // other music is left alone.
            int bgmID = TerrainCfgHelper.GetCurChapterBGMID();
            if (GameEntity.AudioCtrl.PlayingBGM != bgmID)
            {
                return;
            }

            // Runs on both show and hide, so the level is recomputed each time. When
            // HasOpenWindow_TabMainWindow is true the BGM drops to 20% of the chapter intensity,
            // e.g. 0.5 becomes 0.1. It goes back to the full 0.5 once that check is false.
            bool isOpenWindow = GameEntity.UICtrl.HasOpenWindow_TabMainWindow();
            float bgmIntense = TerrainCfgHelper.GetCurChapterBGMIntense();
            if (isOpenWindow)
            {
                GameEntity.AudioCtrl.SetBGMIntense(0.2f * bgmIntense, true);
            }
            else
            {
                GameEntity.AudioCtrl.SetBGMIntense(bgmIntense, true);
            }
        }
    }
}
