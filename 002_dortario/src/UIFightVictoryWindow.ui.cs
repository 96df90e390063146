/*
 * Binds the left and right anchors under which the victory window creates its two box items.
 */
using UnityEngine;

public class uiUIFightVictoryWindow : UnityEngine.MonoBehaviour
{
    public UnityEngine.RectTransform tranLeftBox;
    public UnityEngine.RectTransform tranRightBox;
    private void Awake()
    {
				tranLeftBox = transform.Find("tranLeftBox").GetComponent<UnityEngine.RectTransform>();
				tranRightBox = transform.Find("tranRightBox").GetComponent<UnityEngine.RectTransform>();

    }
}
