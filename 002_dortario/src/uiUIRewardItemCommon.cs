/*
 * Holds a reward item's background, name, icon, count text and star particle, each looked up by
 * child path in Awake. If a child is missing from the prefab, its lookup fails.
 */
using Coffee.UIExtensions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 奖励子项
/// </summary>
public class uiUIRewardItemCommon : MonoBehaviour
{
    public Image Bg;
    public MyText txtName;
    public Image Icon;
    public MyText txtNum;
    public UIParticle fx_star_ui;

    private void Awake()
    {
        Bg = transform.Find("Bg").GetComponent<Image>();
        txtName = transform.Find("txtName").GetComponent<MyText>();
        Icon = transform.Find("Icon").GetComponent<Image>();
        txtNum = transform.Find("#Num/txtNum").GetComponent<MyText>();
        fx_star_ui = transform.Find("fx_star_ui").GetComponent<UIParticle>();
    }
}
