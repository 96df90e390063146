/*
 * Looks up the explore button's parts in Awake and exposes them as public fields. The icon and the
 * shovel count sit in the same horizontal group under "Btn". The finger image sits outside "Btn".
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIExploreBtnItem : MonoBehaviour
{
    public ButtonPress Btn;
    public Image explorePropIcon_Image;
    public LayoutElement explorePropIcon_LayoutElement;
    public MyText txtShovelCount;
    public Image imgRedDot;
    public Image finger;

    private void Awake()
    {
        Btn = transform.Find("Btn").GetComponent<ButtonPress>();
        // The Image and the LayoutElement are read from the same explorePropIcon object.
        explorePropIcon_Image = transform.Find("Btn/#HorizontalGroup/explorePropIcon").GetComponent<Image>();
        explorePropIcon_LayoutElement = transform.Find("Btn/#HorizontalGroup/explorePropIcon").GetComponent<LayoutElement>();
        txtShovelCount = transform.Find("Btn/#HorizontalGroup/txtShovelCount").GetComponent<MyText>();
        imgRedDot = transform.Find("Btn/imgRedDot").GetComponent<Image>();
        finger = transform.Find("finger").GetComponent<Image>();
    }
}
