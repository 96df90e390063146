/*
 * Sets up one multiplier button. InitView stores the window type, hooks up the click callback and
 * shows the same icon on both the outline and main images with an "x" multiplier label. It then
 * picks the background through SetBg. SetSelect later enlarges the selected button and shows its
 * outline. For Activity4 windows only, SetSelect also swaps the button sprite.
 */
using ET;
using System;
using UnityEngine;

namespace Dortario.Framework
{
    public class UISlotFishingBtnItem : UIElement
    {
        [UIViewBindingAttribute]
        private uiUISlotFishingBtnItem ui;

        /// <summary>
        /// Set in InitView. Both SetBg and SetSelect branch on it, so InitView must run before
        /// SetSelect.
        /// </summary>
        private SlotMachineWindowType winType;

        protected override async ETTask OnAwake()
        {
        }
        protected override void OnDestroy()
        {
        }

        public void InitView(string iconPath, int mulNum, SlotMachineWindowType winType, Action onClickAction)
        {
            this.winType = winType;
            // The callback comes from the owning window and runs on each click of mulBtn.
            ui.mulBtn.AddListener(onClickAction);
            ui.outlineIcon_Image.SetSpritePath(iconPath);
            ui.icon.SetSpritePath(iconPath);
            ui.mulTxt.SetText($"x{mulNum}");

            // SetBg runs last because it reads the winType stored at the top of this method.
            SetBg();
        }

        public void SetSelect(bool isSelect)
        {
            // A selected button grows to 1.1 times its size, and an unselected one goes back to
            // unit scale.
            ui.transform.localScale = isSelect ? Vector3.one * 1.1f : Vector3.one;
            ui.mulBtnOutline_Image.SetActive(isSelect);

            // Only Activity4 swaps between its Tab2 (selected) and Tab1 (unselected) sprites.
            // Other window types keep the background that SetBg set.
            if (winType == SlotMachineWindowType.Activity4)
            {
                ui.mulBtn.image.SetSpritePath(isSelect ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/4/SlotMachine/Btn_Activity4_Tab2.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/4/SlotMachine/Btn_Activity4_Tab1.png");
            }
        }

        public void SetActive(bool isActive)
        {
            ui.SetActive(isActive);
        }

        private void SetBg()
        {
            // This default is the Activity4 sprite. It stays in use for any window type other than
            // Activity4 and Activity5.
            string bgPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/4/SlotMachine/Btn_Activity4_Tab1.png";
            switch (winType)
            {
                case SlotMachineWindowType.Activity4:
                    bgPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/4/SlotMachine/Btn_Activity4_Tab1.png";
                    break;
                case SlotMachineWindowType.Activity5:
                    bgPath = "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityTerrain/5/SlotMachine/Btn_Activity5_Tab1.png";
                    break;
            }

            // The same sprite goes on the button, its border and its outline, so all three match.
            ui.mulBtn.image.SetSpritePath(bgPath);
            ui.borderImage.SetSpritePath(bgPath);
            ui.mulBtnOutline_Image.SetSpritePath(bgPath);
        }
    }
}
