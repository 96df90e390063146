/*
 * Finds the icon image at the child path #/Icon on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiRawmaterialShortageItem : MonoBehaviour
{  
    public Image Icon;
    
    private void Awake()
    {
        Icon = transform.Find("#/Icon").GetComponent<Image>();
    }
}   
