/*
 * Finds the milestone task window's close button, reset-time text and task scroll list by child
 * path in Awake; UIArenaMilestoneTaskWindow uses these through its ui field.
 */
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;

public class uiUIArenaMilestoneTaskWindow : MonoBehaviour
{
    public UnityEngine.UI.Button	btn_close;
    public MyText	txt_resetTime;
    public UnityEngine.UI.ScrollRect	circular_task;
    private void Awake()
    {
        btn_close = transform.Find("#bg/btn_close").GetComponent<UnityEngine.UI.Button>();
        txt_resetTime = transform.Find("#bg/#tastTime/txt_resetTime").GetComponent<MyText>();
        circular_task = transform.Find("#bg/circular_task").GetComponent<UnityEngine.UI.ScrollRect>();
    }
}
