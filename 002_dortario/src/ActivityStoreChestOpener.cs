/*
 * Turns an activity-store chest detail into a list of reward props and builds one display entry
 * for each. Both lists are then sorted together, so index i in either list describes the same
 * reward. Init must run before any other member, because every other member reads the chest detail
 * or the lists that Init fills. CostChestAndGetReward removes one chest from the backpack and
 * grants every listed prop. GetTotalRewardCount and SetUIRewardItem let a reward view walk the
 * sorted rewards by index.
 */
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class ActivityStoreChestOpener:IOpenChest
{
    private ActivityStoreChestDetail operationBoxDetail;
    private List<BasePropDetail> propDetails = new List<BasePropDetail>();

    private List<UIActivitySuperGiftPackWindow.ItemPropInfo> infoList =
        new List<UIActivitySuperGiftPackWindow.ItemPropInfo>();
    
    public void Init(ActivityStoreChestDetail operationBoxDetail)
    {
        this.operationBoxDetail = operationBoxDetail;
        // Both lists are cleared because OpenChestCtrl keeps one opener instance per chest type
        // and reuses it for every chest.
        propDetails.Clear();
        infoList.Clear();
        foreach (var opBoxInfo in operationBoxDetail.listInfo)
        {
            propDetails.Add(BasePropDetail.Create((int)opBoxInfo.propId, (double)opBoxInfo.count));
        }
        
        InitInfoList();
        
    }
    public void CostChestAndGetReward()
    {
        // Exactly one chest unit is spent, not a configured count, and the props are granted only
        // when that cost succeeds.
        if (GameEntity.BackpackCtrl.CostProps(operationBoxDetail.PropID, 1D))
        {
            foreach (var propDetail in propDetails)
            {
                GameEntity.BackpackCtrl.AddProps(propDetail, 1);
            }
        }
    }

    public (string, string) GetChestSpineData()
    {
        var cfg = GamePropCfgHelper.GetOperationBoxCfg(operationBoxDetail.BoxId);
        return (cfg.SkeletonAssetPath, cfg.SpineSkinName);
    }

    public int GetTotalRewardCount()
    {
        return propDetails.Count;
    }

    /// <summary>
    /// The index must be below GetTotalRewardCount. Because infoList and propDetails share one
    /// order, the two entries passed here belong to the same reward.
    /// </summary>
    public void SetUIRewardItem(UIElement item, int index)
    {
        (item as FlyRewardItemInActivity).InitView(infoList[index],propDetails[index]);
    }

    void InitInfoList()
    {
        foreach (var propDetail in propDetails)
        {
            var propType = GamePropCfgHelper.GetPropType(propDetail.AwardPropID);
            // Each prop gets a display category: device pieces, manager pieces split by quality,
            // and all other props as plain props.
            if (propType == GamePropsTypeEnum.DevicePiece)
            {
                infoList.Add(new  UIActivitySuperGiftPackWindow.ItemPropInfo(UIActivitySuperGiftPackWindow.ItemPropType.Device, propDetail.AwardPropID,
                    propDetail.AwardPropCount));
            }else if (propType == GamePropsTypeEnum.ManagerPiece)
            {
                var mgrQuality = ManagerCfgHelper.GetMgrQuality(propDetail.AwardPropID);
                // Rare1 manager pieces are shown as rare and every other quality as epic.
                infoList.Add(new  UIActivitySuperGiftPackWindow.ItemPropInfo(mgrQuality == EquipQuality.Rare1
                        ? UIActivitySuperGiftPackWindow.ItemPropType.RareMgr
                        : UIActivitySuperGiftPackWindow.ItemPropType.EpicMgr, propDetail.AwardPropID,
                    propDetail.AwardPropCount));
            }
            else
            {
                infoList.Add(new  UIActivitySuperGiftPackWindow.ItemPropInfo(UIActivitySuperGiftPackWindow.ItemPropType.Prop, propDetail.AwardPropID,
                    propDetail.AwardPropCount));
            }
        }

        // A copy of the pre-sort order is kept so the reward details can be rearranged to match
        // once the display entries are sorted.
        var unsortedInfos = new List<UIActivitySuperGiftPackWindow.ItemPropInfo>(infoList);
        // The comparison puts manager pieces first, then device pieces, then upgrade props, then
        // all other props. For example, a device piece compared with an upgrade prop returns -1 at
        // the device check, so the device piece goes first.
        infoList.Sort((x, y) =>
        {
            var propTypeX = GamePropCfgHelper.GetPropType(x.propId);
            var propTypeY = GamePropCfgHelper.GetPropType(y.propId);
            if (propTypeX == GamePropsTypeEnum.ManagerPiece && propTypeY == GamePropsTypeEnum.ManagerPiece)
            {
                var mgrQualityX = ManagerCfgHelper.GetMgrQuality(x.propId);
                var mgrQualityY = ManagerCfgHelper.GetMgrQuality(y.propId);
                // Between two manager pieces only X's quality is read: X goes first when it is
                // Epic1 and goes after Y otherwise.
                if (mgrQualityX == EquipQuality.Epic1)
                    return -1;
                return 1;
            }

            if (propTypeX == GamePropsTypeEnum.ManagerPiece && propTypeY != GamePropsTypeEnum.ManagerPiece)
                return -1;
            if (propTypeY == GamePropsTypeEnum.ManagerPiece && propTypeX != GamePropsTypeEnum.ManagerPiece)
                return 1;
            
            
            if (propTypeX == GamePropsTypeEnum.DevicePiece && propTypeY != GamePropsTypeEnum.DevicePiece)
                return -1;
            if (propTypeY == GamePropsTypeEnum.DevicePiece && propTypeX != GamePropsTypeEnum.DevicePiece)
                return 1;
            
            if (propTypeX == GamePropsTypeEnum.UpgradeProp && propTypeY != GamePropsTypeEnum.UpgradeProp)
                return -1;
            if (propTypeY == GamePropsTypeEnum.UpgradeProp)
                return 1;
            return 1;
        });

        // Each sorted entry is looked up in the pre-sort copy, and the detail at that old position
        // is appended, so propDetails follows the new order of infoList.
        var unsortedDetails = new List<BasePropDetail>(propDetails);
        propDetails.Clear();
        foreach (var info in infoList)
        {
            propDetails.Add(unsortedDetails[unsortedInfos.IndexOf(info)]);
        }
        
    }
}
