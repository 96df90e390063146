/*
 * Finds the label and the from and to texts of one skill upgrade row, each by a direct child name,
 * in Unity Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Dortario.Framework;


public class uiUISupervisorSkillUpAttribute : MonoBehaviour
{
    public MyText AttributeText;
    public MyText FromValue;
    public MyText ToValue;

    void Awake()
    {
        AttributeText = transform.Find("AttributeText").GetComponent<MyText>();
        FromValue = transform.Find("FromValue").GetComponent<MyText>();
        ToValue = transform.Find("ToValue").GetComponent<MyText>();
    }
}
