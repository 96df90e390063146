/*
 * Holds the equipment tip's background, content layout, name, level and quality texts, attribute
 * grid and arrow. Awake fills each field from a fixed child path under this object.
 */
using UnityEngine.UI;

public class uiUIEquipTipWindow : UnityEngine.MonoBehaviour
{
    public Image Bg;
    public Image Content_Image;
    public VerticalLayoutGroup Content_VerticalLayoutGroup;
    public MyText Name;
    public MyText Lv;
    public MyText Quality;
    public GridLayoutGroup AttrGroup;
    public Image Arrow;
    
    /// <summary>
    /// The paths must match the prefab. If Find returns null, the chained GetComponent call throws
    /// a NullReferenceException.
    /// </summary>
    private void Awake()
    {
        Bg = transform.Find("Bg").GetComponent<Image>();
        Content_Image = transform.Find("Bg/Content").GetComponent<Image>();
        Content_VerticalLayoutGroup = transform.Find("Bg/Content").GetComponent<VerticalLayoutGroup>();
        Name = transform.Find("Bg/Content/#Top/Name").GetComponent<MyText>();
        Lv = transform.Find("Bg/Content/#Top/Lv").GetComponent<MyText>();
        Quality = transform.Find("Bg/Content/#Top/Quality").GetComponent<MyText>();
        AttrGroup = transform.Find("Bg/Content/AttrGroup").GetComponent<GridLayoutGroup>();
        Arrow = transform.Find("Bg/Arrow").GetComponent<Image>();
    }
}
