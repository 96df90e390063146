/*
 * Caches the result row's name, its result label, and the score icon and text under #scoreChange.
 * The suffixed fields pair different components taken from one child, such as the image and its
 * LayoutElement.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiArenaBattleResultPlayerItem : MonoBehaviour
{
    public MyText txt_name;
    public MyText txt_result;
    public Image img_score_Image;
    public LayoutElement img_score_LayoutElement;
    public MyText txt_score_MyText;
    public ContentSizeFitter txt_score_ContentSizeFitter;
    private void Awake()
    {
        txt_name = transform.Find("#bg/txt_name").GetComponent<MyText>();
        txt_result = transform.Find("txt_result").GetComponent<MyText>();
        img_score_Image = transform.Find("#scoreChange/img_score").GetComponent<UnityEngine.UI.Image>();
        img_score_LayoutElement = transform.Find("#scoreChange/img_score").GetComponent<UnityEngine.UI.LayoutElement>();
        // ArenaBattleResultPlayerItem writes the combined score and change string here.
        txt_score_MyText = transform.Find("#scoreChange/txt_score").GetComponent<MyText>();
        txt_score_ContentSizeFitter = transform.Find("#scoreChange/txt_score").GetComponent<UnityEngine.UI.ContentSizeFitter>();
    }
}
