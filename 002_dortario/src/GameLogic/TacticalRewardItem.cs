/*
 * Grants a tactical reward built from a TacticalInfo plus its config. Both come from the
 * constructor or from OnCreate, and the config supplies the icon, quality background and quality.
 * RewardGet can fly the tactical prefab toward the explore target, then adds count × scale and
 * attempts an unlock. OnClick opens the info window for this tactical id.
 */
using Dortario.PB;
using UnityEngine;

namespace GameLogic
{
    public class TacticalRewardItem : BaseRewardItem
    {
        public int TacticalId => TacticalInfo.TacticalId;
        
        public Data_Tactical TacticalConfig { get; protected set; }

        public TacticalInfo TacticalInfo { get; protected set; }

        public TacticalRewardItem() { }

        public TacticalRewardItem(TacticalInfo tacticalInfo)
        {
            TacticalInfo = tacticalInfo;
            // TacticalId reads TacticalInfo, so the info has to be assigned before the config
            // lookup.
            TacticalConfig = TacticalCfgHelper.GetTacticalCfg(TacticalId);
        }
        
        protected override void OnCreate()
        {
            // The count is truncated, so 2.9 becomes 2; the middle argument is 0.
            TacticalInfo = new TacticalInfo(PropId, 0, (int)Count);
            TacticalConfig = TacticalCfgHelper.GetTacticalCfg(TacticalId);
        }
        
        /// <summary>
        /// When onlyShowAnim is set, only the animation plays and the count is not added.
        /// </summary>
        public override void RewardGet(bool showAnimOrEffect, double scale = 1,
            Vector3 startPos = default, Vector3 endPos = default, bool onlyShowAnim = false)
        {
            if (showAnimOrEffect)
            {
                var target = GameEntity.FlyAnim.GetAnimTarget(AnimTargetEnum.Explore);
                // The prefab flies from startPos to the explore target's position, with 0.5 passed
                // as the last argument.
                GameEntity.FlyAnim.PlayTacticalPrefabFly(TacticalId, startPos, target.position, 0.5f);
            }
            if (onlyShowAnim)
            {
                return;
            }
            // Adds m_count × scale truncated to int; for example, 2 × 2 gives 4.
            GameEntity.Tactical.AddTacticalCountAndTryUnlock(TacticalId, (int)(m_count * scale));
        }

        protected override string GetIconPath()
        {
            return TacticalConfig.IconPath;
        }

        protected override string GetIconBgPath()
        {
            return EquipQualityCfgHelper.GetQualityTacBgPath(TacticalConfig.Quality);
        }

        public override EquipQuality GetQuality()
        {
            return TacticalConfig.Quality;
        }

        public override void OnClick(params object[] args)
        {
            GameEntity.UICtrl.OpenWindow<UITacticalInfoWindow>(win =>
            {
                win.InitView(TacticalId);
            });
        }
    }
}
