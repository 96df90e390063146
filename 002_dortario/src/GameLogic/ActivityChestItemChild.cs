/*
 * Shows one prop cell in a chest preview in one of two ways. InitView takes explicit colors and an
 * icon path and keeps a translucent tinted mask visible. InitView2 derives the icon and background
 * color from a BasePropDetail and hides the mask. Manager entries draw into RareIcon and device
 * entries into deviceIcon. InitView always leaves exactly one of the two visible.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

namespace GameLogic
{
    public class ActivityChestItemChild:UIElement
    {

        [UIViewBinding]
        private uiActivityChestItemChild ui;

        protected override async ETTask OnAwake()
        {

        }

        protected override void OnDestroy()
        {

        }
        
        public void InitView(Color bgColor, Color maskColor, string iconPath, bool isManager)
        {
            ui.mask.SetActive(true);
            ui.bg.SetColor(bgColor);
            // Color is a struct, so only the local copy gets the fixed alpha (about 35% opacity)
            // and the caller's color is unchanged.
            maskColor.a = 0.3529412f;
            ui.mask.SetColor(maskColor);
            if (isManager)
            {
                ui.RareIcon.SetSpritePath(iconPath);
            }
            else
            {
                ui.deviceIcon.SetSpritePath(iconPath);
            }
           
            // Sets visibility for both icons on each call, so a reused cell never shows a stale
            // icon from an earlier setup.
            ui.RareIcon.SetActive(isManager);
            ui.deviceIcon.SetActive(!isManager);
        }//用于展示宝箱里可获取的道具图标

        
        public void InitView2(BasePropDetail detail)
        {
            ui.mask.SetActive(false);
            // Fixed background colors for device pieces, for manager pieces, and for managers
            // whose managerType is 1.
            var deviceQualityColor = new Color(0.5176471f, 0.58431375f, 0.6745098f);
            var ManagerQualityColor = new Color(0.6784314f, 0.33333334f, 0.9019608f);
            var CoinColor = new Color(0.20784314f, 0.53333336f, 0.80784315f);
            // Prop types other than DevicePiece and ManagerPiece only hide the mask, and the icons
            // and background keep whatever state they had before.
            if (detail.PropType == GamePropsTypeEnum.DevicePiece)
            {
                ui.deviceIcon.SetActive(true);
                ui.RareIcon.SetActive(false);
                ui.deviceIcon.SetSpritePath(GetIconPath(detail.PropID));
                ui.bg.SetColor(deviceQualityColor);
            }
            else if (detail.PropType == GamePropsTypeEnum.ManagerPiece)
            {
                // A managerType of 1 picks CoinColor; any other value picks ManagerQualityColor.
                var type =  ManagerCfgHelper.GetManagerCfg(detail.PropID).managerType;
                ui.deviceIcon.SetActive(false);
                ui.RareIcon.SetActive(true);
                ui.RareIcon.SetSpritePath(GetIconPath(detail.PropID));
                if (type == 1)
                {
                    ui.bg.SetColor(CoinColor);
                }
                else
                {
                    ui.bg.SetColor(ManagerQualityColor);
                }

            }//根据不同类型展示
        }
        
        /// <summary>
        /// Returns an empty path for any type other than DevicePiece or ManagerPiece. For a device
        /// piece, the prop's first parameter is the device id, and the icon comes from that
        /// device's product config.
        /// </summary>
        private string GetIconPath(int propId)
        {
            string path = "";
            var type = GamePropCfgHelper.GetPropType(propId);
            if (type == GamePropsTypeEnum.DevicePiece)
            {
                var deviceId = GamePropCfgHelper.GetPropParams(propId)[0];
                path = DeviceCfgHelper.GetProductCfgByDeviceId(deviceId).IconPath();
            }
            else if (type == GamePropsTypeEnum.ManagerPiece)
            {
                path = ManagerCfgHelper.GetManagerIconPath(propId);
            }
            
            return path;
        }

        public void HideMask()
        {
            ui.mask.SetActive(false);
        }
        
    }
}
