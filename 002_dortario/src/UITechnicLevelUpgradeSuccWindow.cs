/*
 * A level-up celebration window. After it is shown, it writes the previous and current proficiency
 * levels, then plays a Spine animation once and closes itself when the animation completes.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

[UIWindowConfigBinding((int)UIWindowEnum.UITechnicLevelUpgradeSucc)]
public class UITechnicLevelUpgradeSuccWindow : UIWindow
{
    [UIViewBinding] uiUITechnicLevelUpgradeSuccWindow ui;

    private const string AnimName = "start_dengji";

    protected override async ETTask OnAwake()
    {
        // Hides LevelContent on awake. This class never shows it again.
        ui.LevelContent.gameObject.SetActive(false);
    }
    protected override void OnDestroy()
    {

    }

    protected override async ETTask OnAfterShow(params object[] args)
    {
        RefreshUI();
        PlayAnim();
    }

    private void RefreshUI()
    {
        int currLevel = GameEntity.DataCtrl.Blueprint.GetProficiencyLv();
        // The previous level is taken as the current level minus one, e.g. Lv.5 shows Lv.4 before
        // it.
        ui.BeforeLevel.SetText($"Lv.{currLevel - 1}");
        ui.CurrLevel.SetText($"Lv.{currLevel}");
    }

    private void PlayAnim()
    {
        // Plays on track 0 without looping, so OnComplete fires once and closes the window.
        ui.Spine.Play(AnimName, 0, false).OnComplete((item) => {
            ToCloseWindow();
        });
    }

}
