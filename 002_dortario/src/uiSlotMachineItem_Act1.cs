/*
 * Resolves the slot reward's background, icon, count text and spine graphic on Awake; the icon,
 * count and spine are children of bg.
 */
using UnityEngine.UI;
using Spine.Unity;

public class uiSlotMachineItem_Act1 : UnityEngine.MonoBehaviour
{
    public Image bg;
    public Image icon;
    public MyText num;
    public SkeletonGraphic spine;
    private void Awake()
    {
        bg = transform.Find("bg").GetComponent<Image>();
        icon = transform.Find("bg/icon").GetComponent<Image>();
        num = transform.Find("bg/num").GetComponent<MyText>();
        spine = transform.Find("bg/spine").GetComponent<SkeletonGraphic>();
    }
}
