/*
 * Shows one skill icon with either its level or a lock, and reports clicks through a callback.
 * RefreshSkillWithLevel sets the display and stores the ids. SetCallBack stores the index that is
 * passed back when the icon is clicked.
 */
using Dortario.Framework;
using ET;
using UnityEngine;
using UnityEngine.UI;

public class UISupervisorSkillSlot : UIElement
{
    [UIViewBinding]
    uiUISupervisorSkillSlot ui;
    private int skillSlotIndex;
    private int skillId;
    private int subSkillId;
    private int skillLevel;
    /// <summary>
    /// Null until SetCallBack is called; until then a click does nothing.
    /// </summary>
    private System.Action<int> callBack;
    protected override async ETTask OnAwake()
    {
        ui.Icon.onClick.AddListener(OnClick);
    }
    protected override void OnDestroy()
    {
        ui.Icon.onClick.RemoveListener(OnClick);
    }
    public void RefreshSkillWithLevel(int skillId, int subSkillId, int level)
    {
        this.skillId = skillId;
        this.subSkillId = subSkillId;
        this.skillLevel = level;
        Data_SupervisorSkillBase dataConfig = SupervisorConfigHelper.GetSupervisorSkillById(skillId);
        ui.Icon.GetComponent<Image>().SetSpritePath(dataConfig.SkillIcon);
        // A level above zero, such as 3, shows "Lv.3" and hides the lock; zero or below clears the
        // text and shows the lock.
        if (level > 0)
        {
            ui.Level.SetText(string.Format("Lv.{0}",level));
            ui.Lock.gameObject.SetActive(false);
        }
        else
        {
            ui.Level.SetText("");
            ui.Lock.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// skillSlotIndex is the value the owner gets back, so it can tell which slot was clicked.
    /// </summary>
    public void SetCallBack(int skillSlotIndex, System.Action<int> callBack)
    {
        this.skillSlotIndex = skillSlotIndex;
        this.callBack = callBack;
    }

    void OnClick()
    {
        callBack?.Invoke(skillSlotIndex);
    }
}
