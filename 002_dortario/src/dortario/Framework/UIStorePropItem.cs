/*
 * Draws one reward cell from a reward id and count. It builds a BaseRewardItem, sets icon and
 * count text, styles the button background by reward type and finally sizes the cell as a square.
 * A click is forwarded to that reward item together with this cell's transform.
 */
using ET;
using MoreMountains.Feedbacks;
using UnityEngine;

namespace Dortario.Framework
{
    public partial class UIStorePropItem : UIElement
    {
        [UIViewBinding]
        uiUIStorePropItem ui;
        RectTransform rect;
        BaseRewardItem item;
        int propId;

        protected override async ETTask OnAwake()
        {
            rect = ui.GetComponent<RectTransform>();
            ui.Btn.AddListener(OnBtnClick);
        }

        protected override void OnDestroy()
        {
        }

        public void RefreshUI(int propId, double count, string bgColorStr, float width = 120)
        {
            // The string overload parses an HTML color and calls the async overload without
            // awaiting it.
            ColorUtility.TryParseHtmlString(bgColorStr, out var color);
            RefreshUI(propId, count, color, width);
        }

        public async System.Threading.Tasks.Task RefreshUI(int propId, double count, Color bgColor, float size = 120)
        {
            this.propId = propId;
            item = BaseRewardItem.CreateByRewardId(propId, count);
            ui.Count.SetCurrencyCountText(item.AwardPropCount, "x{0}");
            // The button image is reset to white first, so a tint from an earlier reward does not
            // stay under a sprite background.
            ui.Btn.image.SetColor(Color.white);
            ui.Icon.SetSpritePath(item.IconPath);
            var qualityCfg = EquipQualityCfgHelper.GetQualityCfg(item.Quality);
            switch (item.RewardType)
            {
                case RewardTypeEnum.TacticalEquip:
                    ui.PetQualityBg.SetActive(false);
                    ui.RuneQualityBg.SetActive(true);
                    ui.Btn.image.SetColor(bgColor);
                    var starsItem = new UIStarsItem();
                    // This branch awaits setup of a fresh UIStarsItem over the star row, so the
                    // size below is applied only after that finishes.
                    await starsItem.Awake(ui.UIStarsItem.gameObject);
                    starsItem.SetStar(qualityCfg.StarNum);
                    ui.RuneQualityBg.SetSpritePath(qualityCfg.TacBgPath);
                break;
                case RewardTypeEnum.GameProps:
                    ui.RuneQualityBg.SetActive(false);
                    ui.PetQualityBg.SetActive(false);
                    if (GamePropCfgHelper.GetPropType(item.PropId) == GamePropsTypeEnum.RolePiece)
                    {
                        ui.Btn.image.SetSpritePath(qualityCfg.BgPath);
                    } else
                    {
                        ui.Btn.image.SetColor(bgColor);
                    }
                break;
                case RewardTypeEnum.Pet:
                    ui.RuneQualityBg.SetActive(false);
                    ui.PetQualityBg.SetActive(true);
                    ui.Btn.image.SetSpritePath(qualityCfg.BgPath);
                    var starPetItem = (PetRewardItem)item;
                    // Only the first child of the pet star row is toggled; it is shown only when
                    // the pet quality has more than one star.
                    ui.PetStartList.transform.GetChild(0).SetActive(starPetItem.PetQuality.GetStar() > 1);
                break;
                default:
                    ui.RuneQualityBg.SetActive(false);
                    ui.PetQualityBg.SetActive(false);
                    ui.Btn.image.SetColor(bgColor);
                break;
            }

            // size is used for both width and height, e.g. 116 gives a 116 by 116 cell.
            rect.sizeDelta = new Vector2(size, size);
        }
        
        void OnBtnClick()
        {
            // item is assigned in RefreshUI, so RefreshUI has to run before a click is handled.
            item.OnClick(transform);
        }
    }
}
