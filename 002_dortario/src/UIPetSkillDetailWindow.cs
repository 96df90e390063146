/*
 * Lists a pet skill's details as a column of text labels under LabelParent. Label 0 always shows
 * the trigger probability, and the labels after it depend on the pet's SkillType. The first child
 * serves as the template for cloning when more labels are needed; children are never removed, and
 * unused ones are hidden, so repeated InitView calls reuse earlier clones.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

[UIWindowConfigBinding(234)]
public class UIPetSkillDetailWindow : UIWindow
{
    [UIViewBinding] private uiUIPetSkillDetailWindow ui;
    private MyText labelPrefab;
    
    protected override async ETTask OnAwake()
    {
        // The template is also the first visible label, so it must stay as child 0.
        labelPrefab = ui.LabelParent_LayoutElement.transform.GetChild(0).GetComponent<MyText>();
        ui.BtnClose_ButtonPress.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
        
    }

    public void InitView(int petId, EquipQuality quality)
    {
        var petCfg = PetCfgHelper.GetPetCfg(petId);
        var attackProbability = PetCfgHelper.GetPetAttackProbability(petId);
        int useLabelCount;
        Data_Pet_CombatAttr combatAttrCfg = null;
        Data_Pet_SkillAttack skillAttackCfg = null;
        Data_Pet_SkillHeal skillHealCfg = null;
        Data_Pet_SkillPoison skillPoisonCfg = null;
        switch (petCfg.SkillType)
        {
            case 1:
                combatAttrCfg = PetCfgHelper.GetPetCombatAttrCfg(petId, quality);
                // One label per battle attribute plus the probability; 3 attributes give 4 labels,
                // and a missing config or attribute array gives 1.
                useLabelCount = (combatAttrCfg?.BattleAttributes?.Length??0) + 1;   // 加上触发概率
                break;
            case 2:
                skillAttackCfg = PetCfgHelper.GetPetSkillAttackCfg(petId, quality);
                useLabelCount = 2; // 一个触发概率 一个技能描述
                break;
            case 3:
                skillHealCfg = PetCfgHelper.GetPetSkillHealCfg(petId, quality);
                useLabelCount = 2; // 一个触发概率 一个技能描述
                break;
            case 4:
                skillAttackCfg = PetCfgHelper.GetPetSkillAttackCfg(petId, quality);
                skillPoisonCfg = PetCfgHelper.GetPetSkillPoisonCfg(petId, quality);
                useLabelCount = 2; // 一个触发概率 一个技能描述
                break;
            default:
                // An unhandled skill type gives 0 labels, so even the probability label is hidden.
                useLabelCount = 0;
                break;
        }
        
        Transform trans = ui.LabelParent_LayoutElement.transform;
        // Cloning starts from the current child count, so only the missing labels are added.
        for (var i = trans.childCount; i < useLabelCount; i++)
        {
            UnityEngine.Object.Instantiate(labelPrefab, trans);
        }
        
        int len = trans.childCount;
        for (int i = 0; i < len; i++)
        {
            var item = trans.GetChild(i);
            // Labels past the needed count are hidden.
            var use = i < useLabelCount;
            item.gameObject.SetActive(use);
            if (use)
            {
                var text = item.GetComponent<MyText>();
                if (i == 0)
                {
                    SetAttackProbability(text, attackProbability);
                }
                else
                {
                    switch (petCfg.SkillType)
                    {
                        case 1:
                        {
                            // 技能设置属性
                            var index = i - 1;
                            // Label i shows attribute i-1 because label 0 holds the probability.
                            SetAttr(text, combatAttrCfg.BattleAttributes[index], combatAttrCfg.BattleAttributeNums[index]); 
                            break;
                        }
                        case 2:
                            // 技能设置属性
                            SetSkill(text, petId, petCfg.IntervalCountOfSkill, skillAttackCfg.SkillDamageRate);
                            break;
                        case 3:
                            // 技能设置属性
                            SetSkill(text, petId, petCfg.IntervalCountOfSkill, skillHealCfg.SkillHealRate);
                            break;
                        case 4:
                            // 技能设置属性
                            SetSkill(text, petId, petCfg.IntervalCountOfSkill, skillPoisonCfg.SkillPoisonRate);
                            break;
                        default:
                            Debug.LogError($"未处理的技能类型，无法设置文本，技能类型：{petCfg.SkillType}");
                            break;
                    }
                }
            }
        }
    }

    private void SetAttackProbability(MyText text, int attackProbability)
    {
        // The probability is shown as a whole percent inside a colour tag after the localized
        // prefix.
        text.SetText($"{GameEntity.LanguageCtrl.GetById("SkillDesc_1")}<color=#85FF4F>{attackProbability}%</color>");
    }

    private void SetAttr(MyText text, BattleAttributeEnum attrEnum, double value)
    {
        text.SetText(BattleAttributeCfgHelper.GetAttrPetSkillDesc(attrEnum) + "<color=#85FF4F>" + BattleAttributeCfgHelper.GetValueStr(attrEnum, value) + "</color>");
    }

    private void SetSkill(MyText text, int petId, int count, double rate)
    {
        // The rate is cut to a whole percent by truncation, so 0.256 shows as 25%.
        text.SetTextID(PetCfgHelper.GetPetSkillDesc(petId), 
            count, $"{(int)(rate * 100d)}%");
    }
}
