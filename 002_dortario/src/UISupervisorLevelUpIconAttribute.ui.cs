/*
 * Finds the attribute icon's two text labels and its fade group by child name in Awake, so
 * children named AttributeValue and AnimValue must exist.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;


public class uiUISupervisorLevelUpIconAttribute:MonoBehaviour
{

    public MyText AttributeValue;

    public MyText AnimValue_MyText;
    public CanvasGroup AnimValue_CanvasGroup;

    // 在Awake时绑定QuickFindUIAttribute特性标签的节点
 private void Awake()
    {
        AttributeValue = transform.Find("AttributeValue").GetComponent<MyText>();
        AnimValue_MyText = transform.Find("AnimValue").GetComponent<MyText>();
        // AnimValue carries both a MyText and a CanvasGroup: the animation moves the text and
        // fades the group.
        AnimValue_CanvasGroup = transform.Find("AnimValue").GetComponent<CanvasGroup>();
    }
}
