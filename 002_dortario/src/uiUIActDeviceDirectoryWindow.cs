/*
 * Caches the device ScrollRect and its Content. UIActDeviceDirectoryWindow gets
 * UICircularScrollView from the DeviceSV object and sets its scroll position.
 */
using System.Runtime;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using CircularScrollView;

public class uiUIActDeviceDirectoryWindow : MonoBehaviour
{
    public ScrollRect DeviceSV ;  //UICircularScrollView
    public RectTransform Content ;
    
    private void Awake()
    {
        DeviceSV = transform.Find("DeviceSV").GetComponent<ScrollRect>();
        Content = transform.Find("DeviceSV/#/Content").GetComponent<RectTransform>();
    }
}
