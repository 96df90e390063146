/*
 * Binds the extra-reward row's background, icon, count text and name text in Awake by fixed child
 * paths; the icon and both texts sit under the imgBg node.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIFightVictoryBoxOtherRewardItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Image imgBg;
    public UnityEngine.UI.Image imgReward;
    public MyText txtRewardNum;
    public MyText txtRewardName;
    private void Awake()
    {
				imgBg = transform.Find("imgBg").GetComponent<UnityEngine.UI.Image>();
				imgReward = transform.Find("imgBg/imgReward").GetComponent<UnityEngine.UI.Image>();
				txtRewardNum = transform.Find("imgBg/txtRewardNum").GetComponent<MyText>();
				txtRewardName = transform.Find("imgBg/txtRewardName").GetComponent<MyText>();

    }
}
