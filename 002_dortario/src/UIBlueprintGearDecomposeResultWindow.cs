/*
 * Shows the experience and stones gained from decomposing gear. After the window hides, it plays
 * icon fly animations toward the tech and divine stone targets. InitView stores the amounts that
 * OnAfterHide reads later, and it hides the stone row when no stones were gained.
 */
using Dortario.Framework;
using UnityEngine;
using ET;

using Dortario.PB;

using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIBlueprintGearDecomposeResultWindow)]
public class UIBlueprintGearDecomposeResultWindow : UIWindow
{
    [UIViewBinding] private uiUIBlueprintGearDecomposeResultWindow ui;

    private double m_ExpCount;
    private double m_StoneCount;
    protected override async ETTask OnAwake()
    {
        this.ui.ConfirmBtn.AddListener(ToCloseWindow);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(double expCount, double stoneCount)
    {
        m_ExpCount = expCount;
        this.ui.ExpCount.SetCurrencyCountText(expCount);
        // A zero stone count hides the stone row and leaves m_StoneCount unchanged.
        if (stoneCount != 0)
        {
            this.ui.Stone.SetActive(true);
            m_StoneCount = stoneCount;
            this.ui.StoneCount.SetCurrencyCountText(stoneCount);
        }
        else
        {
            this.ui.Stone.SetActive(false);
        }
    }

    protected override ETTask OnAfterHide()
    {
        // Amounts are cast to int for the animation, so 12.7 experience plays as 12. The stone
        // animation is requested even when the count is zero.
        GameEntity.FlyAnim.PlayImgFlyWithTargetEnum("Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_TechEXP.png", Vector3.zero, AnimTargetEnum.Tech, (int)m_ExpCount);
        GameEntity.FlyAnim.PlayImgFlyWithTargetEnum("Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_Material5.png", Vector3.zero, AnimTargetEnum.DivineStone, (int)m_StoneCount);
        return base.OnAfterHide();
    }
}
