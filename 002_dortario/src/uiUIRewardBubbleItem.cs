/*
 * Finds the reward icon and count text by child name.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;

public class uiUIRewardBubbleItem : MonoBehaviour
{	

    public Image imgReward;
    public MyText txtCount;
    void Awake()
    {
        imgReward = transform.Find("imgReward").GetComponent<Image>();
        txtCount = transform.Find("txtCount").GetComponent<MyText>();
    }
}
