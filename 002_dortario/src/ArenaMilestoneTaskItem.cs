/*
 * Displays one arena task row: its description, progress bar and text, first award, and one of
 * three states. The states are claimable, already claimed, or a go button that jumps to where the
 * task is done. UpdateInfo stores the task so the three click handlers act on it. Claimability
 * comes from ArenaTaskCfgHelper and the claimed flag from DataCtrl.ArenaTask.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.UI;


public class ArenaMilestoneTaskItem : UIElement {
    [UIViewBinding]
    private uiArenaMilestoneTaskItem ui;

    /// <summary>
    /// Claimed rows grey the award count and darken its outline; unclaimed rows use white text with
    /// the normal outline.
    /// </summary>
    private readonly Color COLOR_TXT_HAS_PICK = ColorUtils.HexToColor("A6A6A6");
    private readonly Color COLOR_TXT_NORMAL =Color.white;
    
    private readonly Color COLOR_OUTLINE_HAS_PICK = ColorUtils.HexToColor("392612");
    private readonly Color COLOR_OUTLINE_NORMAL =ColorUtils.HexToColor("583B1B");

    private Data_Arena_Task _data;
    
    protected override async ETTask OnAwake() {
        ui.slider_progress.minValue = 0f;
        ui.slider_progress.interactable = false;

        ui.btn_pick.onClick.AddListener(OnClickPick);
        ui.img_exp.onClick.AddListener(OnClickItem);
        ui.btn_go.onClick.AddListener(OnClickTaskGo);
    }

    protected override void OnDestroy() {
        
    }
    
    public void UpdateInfo(Data_Arena_Task data) {
        _data = data;
        ui.txt_name.SetText(data.GetTaskDesc());

        bool isCanPick = ArenaTaskCfgHelper.IsTaskAchievable(data.ID);
        bool isHasPick = GameEntity.DataCtrl.ArenaTask.IsTaskCompleted(data.ID);

        ui.obj_hasPick.SetActive(isHasPick);
        ui.txt_hasPick.SetActive(isHasPick);
        // The go button shows only when the task is neither achievable nor already claimed.
        ui.btn_go.SetActive(!isCanPick && !isHasPick);
        ui.btn_pick.SetActive(isCanPick);
        
        TaskProgressData progressData = data.GetProgress(TaskSystemEnum.ArenaTask);
        ui.txt_progress.text = progressData.ProgressString();
        // Only the first entry of GetAwardData is shown, here and in the icon and the tip, so a
        // task needs at least one award.
        ui.txt_exp.text = $"x{data.GetAwardData()[0].PropCount}";

        if (isHasPick) {
            ui.txt_exp.SetColor(COLOR_TXT_HAS_PICK);
            // The count text must carry a Text2DOutline component for its outline colour to be
            // set.
            ui.txt_exp.GetComponent<Text2DOutline>().OutlineColor = COLOR_OUTLINE_HAS_PICK;
        }else {
            ui.txt_exp.SetColor(COLOR_TXT_NORMAL);
            ui.txt_exp.GetComponent<Text2DOutline>().OutlineColor = COLOR_OUTLINE_NORMAL;
        }
        
        ui.img_exp.image.SetPropSprite(data.GetAwardData()[0].PropID);

        ui.slider_progress.SetValue(progressData.Percent());
    }

    private void OnClickItem() {
        GameEntity.TipCtrl.ShowCommonPropBubbleWindow(_data.GetAwardData()[0].PropID,ui.img_exp.GetComponent<RectTransform>());
    }
    
    private void OnClickPick() {
        GameEntity.ArenaTask.GetTaskAwardAndClearTaskUselessData(_data.ID, 1);
    }

    private void OnClickTaskGo() {
        _data.DoJump();
    }
}
