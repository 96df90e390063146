/*
 * Caches the Text and the CanvasGroup, which both live on the child named Num.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiCostHPItem: MonoBehaviour
{
    public Text Num_Text;
    public CanvasGroup Num_CanvasGroup;
    void Awake()
    {
        Num_Text = transform.Find("Num").GetComponent<Text>();
        Num_CanvasGroup = transform.Find("Num").GetComponent<CanvasGroup>();
    }
}
