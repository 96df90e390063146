/*
 * Holds the reward node's slider, reward item row, points icon and score text, each found by
 * relative child path in Awake, for UIDailyTaskRewardNode to use as its bound view.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Coffee.UIExtensions;
using Coffee.UIEffects;
using Dortario.Framework;
using Dortario.PB;

public class uiUIDailyTaskRewardNode : MonoBehaviour
{
    public Slider slider;
    public HorizontalLayoutGroup rewardNode;
    public Image dailyPointIcon;
    public MyText dailyScoreTxt;

    private void Awake()
    {
        slider = transform.Find("slider").GetComponent<Slider>();
        rewardNode = transform.Find("rewardNode").GetComponent<HorizontalLayoutGroup>();
        dailyPointIcon = transform.Find("#/dailyPointIcon").GetComponent<Image>();
        dailyScoreTxt = transform.Find("#/dailyPointIcon/dailyScoreTxt").GetComponent<MyText>();
    }
}
