/*
 * Finds the slot's background and tactical icon images by name; both are recoloured and resprited
 * per slot state.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMiniTacticalItem : MonoBehaviour
{
    public Image imgBg;
    public Image imgTactical;

    private void Awake()
    {
        imgBg = transform.Find("imgBg").GetComponent<Image>();
        imgTactical = transform.Find("imgTactical").GetComponent<Image>();
    }
}
