/*
 * Looks up the collection tile's button, pattern, picture, star row, lock overlay and corner icon
 * by child path on Awake, so UISkinGroupItem can style them. Each path must exist in the prefab,
 * or the lookup throws.
 */
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;

public class uiUISkinGroupItem : MonoBehaviour
{
    public ButtonPress  SkinButton;
    public Image        Shading;
    public Image        CharacterSkin;
    /// <summary>
    /// Children of this group are the star slots that the tile repaints.
    /// </summary>
    public HorizontalLayoutGroup        StarArea;
    public Image        LockNode;
    public Image        CornerIcon;

	void Awake()
	{
        SkinButton = transform.Find("SkinButton").GetComponent<ButtonPress>();
        Shading = transform.Find("SkinButton/#Mask/Shading").GetComponent<Image>();
        CharacterSkin = transform.Find("SkinButton/CharacterSkin").GetComponent<Image>();
        StarArea = transform.Find("SkinButton/StarArea#").GetComponent<HorizontalLayoutGroup>();
        LockNode = transform.Find("SkinButton/LockNode").GetComponent<Image>();
        CornerIcon = transform.Find("SkinButton/CornerIcon").GetComponent<Image>();
    }
}
