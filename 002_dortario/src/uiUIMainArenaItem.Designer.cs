using DG.Tweening;
using ET;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUIMainArenaItem : MonoBehaviour
{
    public UnityEngine.UI.Button Btn;
    public UnityEngine.RectTransform CloseNode;
    public UnityEngine.UI.Image imgMain;
    public UnityEngine.RectTransform LockNode;
    public MyText txtUnlock;
    public UnityEngine.UI.Image imgRedDot;
    public UnityEngine.RectTransform OpenNode;

    private void Awake()
    {
        Btn = this.transform.Find("Btn").GetComponent<UnityEngine.UI.Button>();
        CloseNode = this.transform.Find("Btn/CloseNode").GetComponent<UnityEngine.RectTransform>();
        imgMain = this.transform.Find("Btn/CloseNode/imgMain").GetComponent<UnityEngine.UI.Image>();
        LockNode = this.transform.Find("Btn/CloseNode/imgMain/LockNode").GetComponent<UnityEngine.RectTransform>();
        txtUnlock = this.transform.Find("Btn/CloseNode/imgMain/LockNode/txtUnlock").GetComponent<MyText>();
        imgRedDot = this.transform.Find("Btn/CloseNode/imgRedDot").GetComponent<UnityEngine.UI.Image>();
        OpenNode = this.transform.Find("Btn/OpenNode").GetComponent<UnityEngine.RectTransform>();
    }
}
