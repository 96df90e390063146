/*
 * Holds references to the exchange shop window's close button, coin text, countdown text and
 * scroll view, found by path in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;


/*
* 注意:
* 1.脚本工具自动生成,每次生成都会覆盖该文件
* 2.如果UI有做调整，请重新使用脚本工具生成
*/
public class uiUIBirthdayOneBossExchangeShopWindow : MonoBehaviour
{
    public ButtonPress CloseButton;
    public MyText CurrencyNumber;
    public MyText CountDownText_MyText;
    public ContentSizeFitter CountDownText_ContentSizeFitter;
    public ScrollRect ScrollView;
    public RectTransform Content;


    /// <summary>
    /// Every path starts at the "#Content" child. If any path is missing, transform.Find returns
    /// null and the GetComponent call on it throws.
    /// </summary>
    void Awake()
    {
        CloseButton = transform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
        CurrencyNumber = transform.Find("#Content/#CurrencyBackground/CurrencyNumber").GetComponent<MyText>();
        CountDownText_MyText = transform.Find("#Content/CountDownText").GetComponent<MyText>();
        CountDownText_ContentSizeFitter = transform.Find("#Content/CountDownText").GetComponent<ContentSizeFitter>();
        ScrollView = transform.Find("#Content/ScrollView").GetComponent<ScrollRect>();
        Content = transform.Find("#Content/ScrollView/Content").GetComponent<RectTransform>();
    }
}
