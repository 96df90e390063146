/*
 * Caches the reward slot's spine effect, button, icon, count text and new badge on Awake, for
 * ItemReward to fill. The icon, count and badge are children of the button.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiItemReward : MonoBehaviour
{
    public SkeletonGraphic spineEffect;
    public ButtonPress btn;
    public Image rewardIcon;
    public MyText rewardCount;
    public Image newImg;
    
    private void Awake()
    {
        spineEffect = transform.Find("spineEffect").GetComponent<SkeletonGraphic>();
        btn = transform.Find("btn").GetComponent<ButtonPress>();
        rewardIcon = transform.Find("btn/rewardIcon").GetComponent<Image>();
        rewardCount = transform.Find("btn/rewardCount").GetComponent<MyText>();
        newImg = transform.Find("btn/newImg").GetComponent<Image>();
    }
}
