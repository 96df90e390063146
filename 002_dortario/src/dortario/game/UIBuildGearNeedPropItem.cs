/*
 * Slot that shows either an empty placeholder or one required prop. It shows the prop's icon and
 * an "owned/needed" count, with the owned amount read from the backpack. PlayBuildAnim plays the
 * spine "ready" animation while the prop image follows a bone. On completion it detaches the image
 * and resets its scale. Unlike the blueprint slot, it leaves the spine tracks as they are.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    public class UIBuildGearNeedPropItem : UIElement
    {
        [UIViewBinding]
        private uiUIBuildGearNeedPropItem ui;
        private Image bgImg;
        /// <summary>
        /// Cached RectTransform of the prop image, reused by every PlayBuildAnim call.
        /// </summary>
        private RectTransform elem;
        
        protected override async ETTask OnAwake()
        {
            bgImg = transform.GetComponent<Image>();
            elem = ui.prop_Image.GetComponent<RectTransform>();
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
        
        public void InitView(int propId, double needCount)
        {
            bgImg.enabled = false;
            ui.NoNode.SetActive(false);
            ui.HasNode.SetActive(true);
            
            double currCount = GameEntity.BackpackCtrl.GetPropsCount(propId);

            ui.prop_Image.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(propId));
            // Both amounts are doubles and use the same dynamic currency format, so they read
            // consistently.
            string currCountStr = UnitUtils.ConvertCurrencyFormatDynamic(currCount, false, false);
            string needCountStr = UnitUtils.ConvertCurrencyFormatDynamic(needCount, false, false);
            // Only the owned part is wrapped in a rich-text color tag, and only when it is short
            // of the need. For example, owned 3 and needed 5 gives a tagged "3" followed by "/5".
            // Equal amounts such as 5/5 stay plain.
            if (currCount < needCount)
            {
                ui.txtCount.text = "<color=#FF0000>" + currCountStr + "</color>/" + needCountStr;
            }
            else
            {
                ui.txtCount.text = currCountStr + "/" + needCountStr; 
            }
        }
        
        public void PlayBuildAnim()
        {
            // Scale is reset before the follower takes over and again on completion, so the prop
            // ends at normal size.
            elem.localScale = Vector3.one;
            ui.prop_BoneFollowerGraphic.enabled = true;
            ui.spine.Play("ready").OnComplete(_ =>
            {
                ui.prop_BoneFollowerGraphic.enabled = false;
                elem.localScale = Vector3.one;
            });
        }
    }
}
