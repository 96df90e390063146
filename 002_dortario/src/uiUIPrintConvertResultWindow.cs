/*
 * Looks up the count text and confirm button by child path on Awake. A renamed child makes Find
 * return null and the GetComponent call throw.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIPrintConvertResultWindow : MonoBehaviour
{
    public MyText txtCount;
    public ButtonPress ConfirmBtn;

    void Awake()
    {
        txtCount = transform.Find("txtCount").GetComponent<MyText>();
        ConfirmBtn = transform.Find("ConfirmBtn").GetComponent<ButtonPress>();
    }
}
