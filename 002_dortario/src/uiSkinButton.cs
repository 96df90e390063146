/*
 * Finds the skin button's shading, skin image, star row, selection marker and corner icon by child
 * name on Awake and exposes them as public fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiSkinButton : MonoBehaviour
{  
    public Image Shading;
    public Image CharacterSkin;
    public HorizontalLayoutGroup StarArea;
    public Image SelectedNode;
    public Image CornerIcon;
    
    private void Awake()
    {
        Shading = transform.Find("Shading").GetComponent<Image>();
        CharacterSkin = transform.Find("CharacterSkin").GetComponent<Image>();
        StarArea = transform.Find("StarArea#").GetComponent<HorizontalLayoutGroup>();
        SelectedNode = transform.Find("SelectedNode").GetComponent<Image>();
        CornerIcon = transform.Find("CornerIcon").GetComponent<Image>();
    }
}   
