/*
 * Caches the task panel's progress bar parts and scroll area by path in Awake. UIEasterTaskContent
 * sets Filler's local X scale to the progress fraction, uses Icon as the fly target for exp icons,
 * and parents task items under ScrollArea's content.
 */
using TMPro;
using Spine.Unity;
using Spine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class uiUIEasterTaskContent : MonoBehaviour
{
    public UnityEngine.UI.Image Filler = null;
    public UnityEngine.UI.Image Icon = null;
    public MyText Level = null;
    public MyText Exp = null;
    public ScrollRect ScrollArea = null;

    private void Awake()
    {
        Filler = transform.Find("#Top/#ProgressBar/Filler").GetComponent<UnityEngine.UI.Image>();
        Icon = transform.Find("#Top/#ProgressBar/Icon").GetComponent<UnityEngine.UI.Image>();
        Level = transform.Find("#Top/#ProgressBar/#LevelBackground/Level").GetComponent<MyText>();
        Exp = transform.Find("#Top/#ProgressBar/Exp").GetComponent<MyText>();
        ScrollArea = transform.Find("ScrollArea").GetComponent<ScrollRect>();
    }
}
