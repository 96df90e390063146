/*
 * Looks up the pet button's parts in Awake and exposes them as public fields. Under "Btn" there is
 * a background and a "no pet" image, plus two nodes, UnlockNode and LockNode.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIExplorePetItem : MonoBehaviour
{
    public ButtonPress Btn;
    public Image imgBg;
    public RectTransform UnlockNode;
    public Spine.Unity.BoneFollowerGraphic shadow;
    public Spine.Unity.SkeletonGraphic spinePet;
    public Image imgRedDot;
    public RectTransform LockNode;
    public Image imgNoPet;

    private void Awake()
    {
        Btn = transform.Find("Btn").GetComponent<ButtonPress>();
        imgBg = transform.Find("Btn/imgBg").GetComponent<Image>();
        UnlockNode = transform.Find("Btn/UnlockNode").GetComponent<RectTransform>();
        // The shadow, the pet skeleton and the red dot all live under UnlockNode, so they share
        // its visibility, while LockNode is a separate sibling.
        shadow = transform.Find("Btn/UnlockNode/shadow").GetComponent<Spine.Unity.BoneFollowerGraphic>();
        spinePet = transform.Find("Btn/UnlockNode/spinePet").GetComponent<Spine.Unity.SkeletonGraphic>();
        imgRedDot = transform.Find("Btn/UnlockNode/imgRedDot").GetComponent<Image>();
        LockNode = transform.Find("Btn/LockNode").GetComponent<RectTransform>();
        imgNoPet = transform.Find("Btn/imgNoPet").GetComponent<Image>();
    }
}
