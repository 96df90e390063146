/*
 * Resolves the three text nodes of an attribute row on Awake. UIPetRewardAttrItem.InitView writes
 * the name, value and max value into them.
 */
using UnityEngine;
using UnityEngine.UI;

/// ui的代码，用于快捷获取节点
public class uiUIPetRewardAttrItem : MonoBehaviour
{
    public MyText txtAttrName;
    public MyText txtAttrValue;
    public MyText txtMaxValue;
    void Awake()
    {
        txtAttrName = transform.Find("txtAttrName").GetComponent<MyText>();
        txtAttrValue = transform.Find("txtAttrValue").GetComponent<MyText>();
        txtMaxValue = transform.Find("txtMaxValue").GetComponent<MyText>();
    }
}
