/*
 * Grants a pet reward described by a PetInfo. The PetInfo comes from the constructor or from
 * OnCreate, which uses PropId as the pet id, Params[0] as the quality and Params[1] as the level.
 * The id, quality and level properties read through PetInfo and feed the icon, background, quality
 * and the AddPet calls. OnClick opens an info window that receives this item.
 */
using Dortario.PB;
using UnityEngine;

namespace GameLogic
{
    public class PetRewardItem : BaseRewardItem
    {
        public int PetId => PetInfo.PetId;

        public EquipQuality PetQuality => PetInfo.Quality;

        public int PetLevel => PetInfo.Lv;

        public PetInfo PetInfo { get; protected set; }

        public PetRewardItem() { }

        public PetRewardItem(PetInfo petInfo)
        {
            PetInfo = petInfo;
        }
        
        public void SetPetLv(int lv)
        {
            // Rebuilds PetInfo with every field copied except the level.
            PetInfo = new PetInfo(PetInfo.OnlyId, PetInfo.PetId, lv, PetInfo.Exp, PetInfo.Quality, PetInfo.IsLock);
        }

        protected override void OnCreate()
        {
            // A new reward has OnlyId 0, Exp 0 and is unlocked.
            PetInfo = new PetInfo(0, PropId, Params[1], 0, (EquipQuality)Params[0], false);
        }
        
        public override void RewardGet(bool showAnimOrEffect, double scale = 1,
            Vector3 startPos = default, Vector3 endPos = default, bool onlyShowAnim = false)
        {
            if (showAnimOrEffect)
            {
                // The animation count uses m_count without scale, truncated to int.
                GameEntity.FlyAnim.PlayImgFlyWithTargetEnum(IconPath, startPos, AnimTargetEnum.Explore, (int)m_count);
            }
            
            if (onlyShowAnim)
            {
                return;
            }
            
            // Adds one pet per unit of m_count × scale, truncated; for example, 3 × 1.5 = 4.5
            // gives 4 pets, and a product below 1 adds none.
            for (var i = 0; i < (int)(m_count * scale); i++)
            {
                GameEntity.Pet.AddPet(PetId, PetQuality, PetLevel);
            }
        }

        public override EquipQuality GetQuality()
        {
            return PetQuality;
        }

        protected override string GetIconPath()
        {
            return PetCfgHelper.GetPetIconPath(PetId);
        }

        protected override string GetIconBgPath()
        {
            return EquipQualityCfgHelper.GetQualityBgPath(PetQuality);
        }

        public override void OnClick(params object[] args)
        {
            GameEntity.UICtrl.OpenWindow<UIPetRewardInfoWindow>(win =>
            {
                win.InitView(this);
            });
        }
    }
}
