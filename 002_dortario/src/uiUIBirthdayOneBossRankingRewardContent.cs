/*
 * Holds references to the ranking reward panel's countdown text and scroll view, found by path in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;


/*
* 注意:
* 1.脚本工具自动生成,每次生成都会覆盖该文件
* 2.如果UI有做调整，请重新使用脚本工具生成
*/
public class uiUIBirthdayOneBossRankingRewardContent : MonoBehaviour
{
    public MyText CdText_MyText;
    public ContentSizeFitter CdText_ContentSizeFitter;
    public ScrollRect ScrollView_ScrollRect;
    public Mask ScrollView_Mask;


    /// <summary>
    /// Both paths are direct children of this object.
    /// </summary>
    void Awake()
    {
        CdText_MyText = transform.Find("CdText").GetComponent<MyText>();
        CdText_ContentSizeFitter = transform.Find("CdText").GetComponent<ContentSizeFitter>();
        ScrollView_ScrollRect = transform.Find("ScrollView").GetComponent<ScrollRect>();
        ScrollView_Mask = transform.Find("ScrollView").GetComponent<Mask>();
    }
}
