/*
 * Slot that shows either an empty placeholder or one blueprint: its background, icon, tint and
 * level. The level is hidden for random prints. The frame Image is visible only in the empty
 * state. PlayBuildAnim plays the spine "ready" animation while the blueprint background follows a
 * bone. On completion it detaches the background, resets its scale and clears the spine tracks.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using Sirenix.Utilities;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Dortario.Game
{
    public class UIBuildGearNeedPrintItem : UIElement
    {
        [UIViewBinding]
        private uiUIBuildGearNeedPrintItem ui;
        private Image bgImg;
        
        protected override async ETTask OnAwake()
        {
            bgImg = transform.GetComponent<Image>();
        }

        protected override void OnDestroy()
        {
        }

        public void InitEmptyView()
        {
            bgImg.enabled = true;
            ui.NoNode.SetActive(true);
            ui.HasNode.SetActive(false);
        }
        
        public void InitView(PrintInfo info)
        {
            bgImg.enabled = false;
            ui.NoNode.SetActive(false);
            ui.HasNode.SetActive(true);

            // The background path, icon path and tint all come from the blueprint id.
            ui.printBg_Image.SetSpritePath(BlueprintCfgHelper.GetPrintBgPath(info.BlueprintId));
            ui.printIcon.SetSpritePath(BlueprintCfgHelper.GetPrintIconPath(info.BlueprintId));
            ui.printIcon.SetColor(BlueprintCfgHelper.GetPrintIconColor(info.BlueprintId));

            if (info.IsRandomPrint())
            {
                ui.txtLv.SetActive(false);
            }
            else
            {
                ui.txtLv.SetActive(true);
                ui.txtLv.SetText($"Lv.{info.Lv}");
            }
        }
        
        public void PlayBuildAnim()
        {
            // Scale is set to one before the bone follower is enabled and again on completion. The
            // image therefore starts and ends at normal size, whatever the bone did to it during
            // the animation.
            ui.printBg_Image.GetComponent<RectTransform>().localScale = Vector3.one;
            ui.printBg_BoneFollowerGraphic.enabled = true;
            ui.spine.Play("ready").OnComplete(_ =>
            {
                ui.printBg_BoneFollowerGraphic.enabled = false;
                ui.printBg_Image.GetComponent<RectTransform>().localScale = Vector3.one;
                // Clearing the tracks leaves the skeleton with no active animation until the next
                // Play.
                ui.spine.AnimationState.ClearTracks();
            });
        }
    }
}
