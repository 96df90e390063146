/*
 * Shows a pet skill's icon and name. InitView stores the pet id and quality that a click later
 * passes to UIPetSkillDetailWindow, so InitView must run before a click can show the right
 * details.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class UIPetSkillItem : UIElement
{
    [UIViewBinding] private uiUIPetSkillItem ui;
    private int m_petId;
    private EquipQuality m_quality;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnBtnClick);
    }

    protected override void OnDestroy()
    {
        
    }

    public void InitView(int petId, EquipQuality quality)
    {
        m_petId = petId;
        m_quality = quality;
        ui.txtSkillName.SetText(PetCfgHelper.GetPetSkillName(petId));
        ui.imgSkill.SetSpritePath(PetCfgHelper.GetPetSkillIconPath(petId));
    }

    private void OnBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIPetSkillDetailWindow>(win => { win.InitView(m_petId, m_quality); });
    }
}
