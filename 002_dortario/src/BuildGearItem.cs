/*
 * Shows a newly built gear piece against whatever is dressed in the same slot, and lets the player
 * dress or decompose it. InitView reads the slot's dressed gear once and caches it with a presence
 * flag. The income styling and both click handlers compare against that cached copy, so InitView
 * must run before any click. Affix rows are filled by a pooled pass that InitView starts without
 * awaiting. Both handlers close the compare window before they change any gear data.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BuildGearItem : UIElement
{
    [UIViewBinding] uiBuildGearItem ui;

    private GearInfo m_gearInfo;
    /// <summary>
    /// Gear dressed in the new gear's slot as read in InitView; the code reads it only once
    /// m_isExistGearInSlot is true.
    /// </summary>
    private GearInfo m_dressGearInfo;
    private Text2DOutline m_txtIncomeOutline;
    private bool m_isExistGearInSlot;  // 当前武器插槽是否佩戴武器
    private RectTransform m_rectTran;
    private List<UIGearAffixItem> m_affixItemList = new List<UIGearAffixItem>();  // 词缀Item数组
    private readonly float m_defaultHeight = 890;  // UI默认高度
    private readonly float m_notAffixHeight = 650; // 没有词缀时UI默认高度

    protected override async ETTask OnAwake()
    {
        ui.btnDecompose.AddListener(onClickDecompose);
        ui.btnDress.AddListener(onClickDress);

        m_txtIncomeOutline = ui.txtIncome_MyText.GetComponent<Text2DOutline>();
        m_rectTran = transform as RectTransform;
    }

    /// <summary>
    /// The affix rows were created by updateAffixList rather than bound from the view, so they are
    /// destroyed here along with the element.
    /// </summary>
    protected override void OnDestroy()
    {
        m_affixItemList.ForEach(item => item.Destroy());
        m_affixItemList.Clear();
    }

    public void InitView(GearInfo gearInfo)
    {
        m_gearInfo = gearInfo;

        // The slot comes from the new gear's id, and the Try result is ignored; the presence flag
        // on the next lines decides whether the dressed gear may be read.
        int slotId = BlueprintCfgHelper.GetSlotIdByGearId(gearInfo.GearId);
        GameEntity.DataCtrl.Blueprint.TryGetGearInfoBySlotId(slotId, out GearInfo dressGearInfo);
        m_dressGearInfo = dressGearInfo;
        m_isExistGearInSlot = GameEntity.DataCtrl.Blueprint.IsExistGearInSlot(slotId);

        // 武器名
        string gearName = BlueprintCfgHelper.GetGearName(gearInfo.GearId);
        ui.txtGearName.SetText(gearName);

        // 武器icon
        string iconPath = BlueprintCfgHelper.GetGearIconPath(gearInfo.GearId);
        ui.imgGearIcon.SetSpritePath(iconPath);

        // 武器等级
        ui.txtGearLv.SetText($"Lv.{gearInfo.Lv}");

        // 武器收入
        if (!m_isExistGearInSlot)  // 槽位没有穿戴武器
        {
            // The empty slot is tested first so the dressed gear is not read when nothing is
            // dressed; it gets the same look as higher income.
            ui.txtIncome_MyText.SetColor(ColorUtils.HexToColor("85FF4F"));
            UIHelper.SetText2DOutlineColor(m_txtIncomeOutline, ColorUtils.HexToColor("203617"));
            ui.imgHigherIncome.SetActive(true);
            ui.imgLowerIncome.SetActive(false);
            ui.imgThumb.SetActive(true);
        }
        else if (gearInfo.IncomeAdditionPercent > m_dressGearInfo.IncomeAdditionPercent)  // 大于当前武器
        {
            ui.txtIncome_MyText.SetColor(ColorUtils.HexToColor("85FF4F"));
            UIHelper.SetText2DOutlineColor(m_txtIncomeOutline, ColorUtils.HexToColor("203617"));
            ui.imgHigherIncome.SetActive(true);
            ui.imgLowerIncome.SetActive(false);
            ui.imgThumb.SetActive(true);
        }
        else if (gearInfo.IncomeAdditionPercent == m_dressGearInfo.IncomeAdditionPercent)  // 等于当前武器
        {
            // Equal income keeps the first colour pair but hides both arrows and the thumb. For
            // example, with 20 dressed, a new 35 takes the branch above, 20 lands here and 10
            // falls to the branch below.
            ui.txtIncome_MyText.SetColor(ColorUtils.HexToColor("85FF4F"));
            UIHelper.SetText2DOutlineColor(m_txtIncomeOutline, ColorUtils.HexToColor("203617"));
            ui.imgHigherIncome.SetActive(false);
            ui.imgLowerIncome.SetActive(false);
            ui.imgThumb.SetActive(false);
        }
        else  // 小于当前武器
        {
            ui.txtIncome_MyText.SetColor(ColorUtils.HexToColor("FF5050"));
            UIHelper.SetText2DOutlineColor(m_txtIncomeOutline, ColorUtils.HexToColor("661D1B"));
            ui.imgHigherIncome.SetActive(false);
            ui.imgLowerIncome.SetActive(true);
            ui.imgThumb.SetActive(false);
        }
        string percent = UnitUtils.ConvertCurrencyFormatDynamic(gearInfo.IncomeAdditionPercent);
        ui.txtIncome_MyText.SetText("+" + percent + "%");

        // 品质边框
        string bgPath = EquipQualityCfgHelper.GetQualityBgPath(gearInfo.Quality);
        ui.imgQualityBg.SetSpritePath(bgPath);

        // 词缀
        updateAffixList().Coroutine();
        // The affix pass is not awaited, so visibility and height are set from the count alone
        // before any new row exists; zero affixes hides the list and shows the placeholder text.
        int affixNum = gearInfo.Affixes.Length;
        ui.sclvAffixList.SetActive(affixNum > 0);
        ui.txtNotAffix.SetActive(affixNum <= 0);
        m_rectTran.SetSizeDeltaY(affixNum > 0 ? m_defaultHeight : m_notAffixHeight);

        // 按钮
        ui.btnDecompose.SetActive(m_isExistGearInSlot);
    }

    /// <summary>
    /// Sorts a copy of the affixes and fills pooled rows in that order, creating a row only when
    /// the pool is short and hiding leftovers instead of destroying them. Example: with 2 pooled
    /// rows and 4 affixes, rows 2 and 3 are created; a later call with 1 affix fills row 0 and
    /// hides rows 1 to 3.
    /// </summary>
    private async ETTask updateAffixList()
    {
        int affixNum = m_gearInfo.Affixes.Length;

        // 词缀按品质从高到低排序
        var affixList = m_gearInfo.Affixes.ToList();
        // Comparing y to x gives descending order, so qualities 1, 3, 2 become 3, 2, 1; List.Sort
        // is not stable, so affixes of equal quality may come out in either order.
        affixList.Sort((x, y) =>
        {
            var xQuality = BlueprintCfgHelper.GetAffixQuality(x);
            var yQuality = BlueprintCfgHelper.GetAffixQuality(y);
            return yQuality.CompareTo(xQuality);
        });

        for (int i = 0; i < affixNum; i++)
        {
            // 创建数不够
            if (i >= m_affixItemList.Count)
            {
                // 等待一帧，否则会卡住
                await Awaiters.NextFrame;

                // The pool grows by one exactly when i equals its count, so pool row i always
                // lines up with sorted affix i.
                var affixItem = await GameEntity.UICtrl.CreateElement<UIGearAffixItem>(ui.tranAffixList.transform,
                    "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIGearAffixItem.prefab");
                m_affixItemList.Add(affixItem);
            }
            // A reused row may have been hidden by an earlier call with fewer affixes, so it is
            // reactivated before it is filled.
            m_affixItemList[i].SetActivatedState(true);
            // The bonus depends on the gear's quality as well as the affix, so the same affix can
            // show different values on gear of different quality.
            double affixPercent = BlueprintCfgHelper.GetAffixAttrAdditionPercent(m_gearInfo.Quality, affixList[i]);
            m_affixItemList[i].InitGearView(affixList[i], affixPercent);
        }

        // 隐藏创建数超过词缀数的词缀Item
        if (affixNum < m_affixItemList.Count)
        {
            for (int i = affixNum; i < m_affixItemList.Count; i++)
            {
                m_affixItemList[i].SetActivatedState(false);
            }
        }
    }

    // 点击分解
    private void onClickDecompose()
    {
        void DecomposeGear()
        {
            GameEntity.UICtrl.CloseWindow<UIGearCompareWindow>();
            GameEntity.AutoBuildGear.BuildEndAndDecomposeGear(m_gearInfo);
        }

        // The player is asked first when nothing is dressed or when the new gear earns more than
        // the dressed one. With equal or lower income, the gear is decomposed at once.
        if (!m_isExistGearInSlot // 槽位内目前没有武器，提示玩家是否分解
            || m_dressGearInfo.IncomeAdditionPercent < m_gearInfo.IncomeAdditionPercent) // 企图分解收益更高的武器，提示玩家是否分解
        {
            GameEntity.TipCtrl.CommonTipBox(
                GameEntity.LanguageCtrl.GetById("Tips_27"),
                GameEntity.LanguageCtrl.GetById("UIGearWindow_26"),
                GameEntity.LanguageCtrl.GetById("Common_39"),
                GameEntity.LanguageCtrl.GetById("Common_44"),
                DecomposeGear,
                null,
                UICommonNotification.BtnColor.Red,
                UICommonNotification.BtnColor.Green
                );
        }
        else // 直接分解
        {
            DecomposeGear();
        }
    }

    // 点击穿戴
    private void onClickDress()
    {
        // Order matters. The window closes first. The old gear is then decomposed and removed by
        // its unique id, or the build is ended if the slot was empty. Only after that is the new
        // gear added and dressed, using the id that AddGear returns.
        void ReplaceGear()
        {
            GameEntity.UICtrl.CloseWindow<UIGearCompareWindow>();

            // 有武器替换时，分解原武器
            if (m_isExistGearInSlot)
            {
                GameEntity.AutoBuildGear.BuildEndAndDecomposeGear(m_dressGearInfo);
                GameEntity.DataCtrl.Blueprint.RemoveGear(m_dressGearInfo.UniqueId);
            }
            else // 交互建造
            {
                GameEntity.AutoBuildGear.EndBuild();
            }

            // 穿戴武器
            int uid = GameEntity.Blueprint.AddGear(m_gearInfo);
            GameEntity.Blueprint.DressGear(uid);
        }

        // 企图替换更高收益武器，提示玩家是否替换
        if (m_isExistGearInSlot && m_dressGearInfo.IncomeAdditionPercent > m_gearInfo.IncomeAdditionPercent)
        {
            // Only a downgrade against a dressed gear asks first; an empty slot, equal income or
            // higher income replaces at once.
            GameEntity.TipCtrl.CommonTipBox(
                GameEntity.LanguageCtrl.GetById("Tips_29"),
                GameEntity.LanguageCtrl.GetById("UIGearWindow_27"),
                GameEntity.LanguageCtrl.GetById("Common_7"),
                GameEntity.LanguageCtrl.GetById("Common_44"),
                ReplaceGear,
                null,
                UICommonNotification.BtnColor.Red,
                UICommonNotification.BtnColor.Green
                );
        }
        else
        {
            ReplaceGear();
        }
    }
}
