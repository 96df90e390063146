/*
 * A tappable icon for a prop: it shows the configured icon tinted with the caller's colour, and a
 * tap opens the shared prop bubble anchored at this element.
 */
using Dortario.Framework;
using UnityEngine;

namespace ET
{
    public class UIDungeonRewardItem : UIElement
    {
        [UIViewBinding]
        private uiUIDungeonRewardItem ui;
        
        /// <summary>
        /// The enum is stored as an int because the config lookup and the bubble both take an int
        /// id.
        /// </summary>
        private int currentPropId;

        protected override async ETTask OnAwake()
        {
            ui.Button.AddListener(OnClick);
        }

        protected override void OnDestroy()
        {
        }

        public void InitView(PropsIdEnum propId, Color32 color)
        {
            currentPropId = (int)propId;
            Data_GameProps data = GamePropCfgHelper.GetPropCfgByID(currentPropId);
            ui.Icon.SetSpritePath(data.iconPath);
            // The Color32 is converted to Color for SetColor, so 0 to 255 channels become 0 to 1.
            ui.Button.image.SetColor((Color)color);
        }

        private void OnClick()
        {
            GameEntity.TipCtrl.ShowCommonPropBubbleWindow(currentPropId, transform);
        }
    }
}
