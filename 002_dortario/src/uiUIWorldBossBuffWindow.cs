/*
 * Binds the buff popup's view. Awake finds each child by a fixed path under "#Content" and caches
 * its component in a public field. The paths and component types must match the prefab; if a path
 * is missing, Find returns null and the GetComponent call throws.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
public class uiUIWorldBossBuffWindow : MonoBehaviour
{
    public ButtonPress CloseButton;
    public Image BuffIcon;
    public MyText BuffDescription_MyText;
    public ContentSizeFitter BuffDescription_ContentSizeFitter;
    public MyText BuffInfoValue1;
    public MyText BuffInfoValue2;
    public VideoButton VideoButton;
    private void Awake()
    {
        CloseButton = transform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
        BuffIcon = transform.Find("#Content/BuffIcon").GetComponent<Image>();
        BuffDescription_MyText = transform.Find("#Content/BuffDescription").GetComponent<MyText>();
        // One node supplies two fields: the same "BuffDescription" child gives both its MyText and
        // its ContentSizeFitter.
        BuffDescription_ContentSizeFitter = transform.Find("#Content/BuffDescription").GetComponent<ContentSizeFitter>();
        BuffInfoValue1 = transform.Find("#Content/#BuffInfoArea/#BuffInfo1/BuffInfoValue1").GetComponent<MyText>();
        BuffInfoValue2 = transform.Find("#Content/#BuffInfoArea/#BuffInfo2/BuffInfoValue2").GetComponent<MyText>();
        // The node name itself ends in '#', so the path must keep it.
        VideoButton = transform.Find("#Content/VideoButton#").GetComponent<VideoButton>();
    }
}
