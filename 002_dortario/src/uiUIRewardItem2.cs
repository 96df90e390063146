/*
 * Binds the smaller reward cell's print and prop nodes, count text and claimed mask by hierarchy
 * path in Awake. A renamed prefab child makes the matching lookup throw.
 */
using Coffee.UIEffects;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using MoreMountains.Feedbacks;

public class uiUIRewardItem2 : MonoBehaviour
{
    public RectTransform PrintNode;
    public Image printBg;
    public Image printIcon;
    public RectTransform PropNode;
    public Image prop;
    public MyText txtCount;
    public Image maskGet;


    private void Awake()
    {
        PrintNode = transform.Find("#Bg/PrintNode").GetComponent<RectTransform>();
        printBg = transform.Find("#Bg/PrintNode/printBg").GetComponent<Image>();
        printIcon = transform.Find("#Bg/PrintNode/printBg/printIcon").GetComponent<Image>();
        PropNode = transform.Find("#Bg/PropNode").GetComponent<RectTransform>();
        prop = transform.Find("#Bg/PropNode/prop").GetComponent<Image>();
        txtCount = transform.Find("#Bg/txtCount").GetComponent<MyText>();
        // maskGet is found directly under the root, not under #Bg.
        maskGet = transform.Find("maskGet").GetComponent<Image>();
    }
}
