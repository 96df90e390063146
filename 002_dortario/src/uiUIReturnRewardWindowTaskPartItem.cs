/*
 * Holds the two child GameObjects, not components, because the panel wakes its nodes from them.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;

public class uiUIReturnRewardWindowTaskPartItem : MonoBehaviour
{	

    public GameObject uiUIReturnRewardPointsNode;
    public GameObject uiUIReturnRewardTaskNode;
    void Awake()
    {
        uiUIReturnRewardPointsNode = transform.Find("ui#UIReturnRewardPointsNode").gameObject;
        uiUIReturnRewardTaskNode = transform.Find("ui#UIReturnRewardTaskNode").gameObject;
    }
}
