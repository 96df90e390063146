/*
 * Looks up the milestone window's countdown text, close and task buttons, task red marker image,
 * and milestone scroll list with its viewport and content by child path in Awake.
 * UIArenaMilestoneWindow drives these through its ui field and takes its UICircularScrollView from
 * the circular_milestone object.
 */
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;

public class uiUIArenaMilestoneWindow : MonoBehaviour
{
    public MyText	txt_overTime;
    public UnityEngine.UI.Button	btn_close;
    public UnityEngine.UI.Button	btn_task;
    public UnityEngine.UI.Image	obj_taskRed;
    public UnityEngine.UI.ScrollRect	circular_milestone;
    public UnityEngine.UI.Image	Viewport_Image;
    /// <summary>
    /// The viewport clips its content with a RectMask2D, which clips to the viewport's rectangle,
    /// rather than with the Mask used in the main window.
    /// </summary>
    public UnityEngine.UI.RectMask2D	Viewport_RectMask2D;
    public UnityEngine.RectTransform	Content;
    private void Awake()
    {
        txt_overTime = transform.Find("#bg_top/#overTime/txt_overTime").GetComponent<MyText>();
        btn_close = transform.Find("#bg_bottom/btn_close").GetComponent<UnityEngine.UI.Button>();
        btn_task = transform.Find("#bg_bottom/btn_task").GetComponent<UnityEngine.UI.Button>();
        obj_taskRed = transform.Find("#bg_bottom/btn_task/obj_taskRed").GetComponent<UnityEngine.UI.Image>();
        circular_milestone = transform.Find("circular_milestone").GetComponent<UnityEngine.UI.ScrollRect>();
        Viewport_Image = transform.Find("circular_milestone/Viewport").GetComponent<UnityEngine.UI.Image>();
        Viewport_RectMask2D = transform.Find("circular_milestone/Viewport").GetComponent<UnityEngine.UI.RectMask2D>();
        Content = transform.Find("circular_milestone/Viewport/Content").GetComponent<UnityEngine.RectTransform>();
    }
}
