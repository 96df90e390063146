/*
 * Binds the tip popup's close button at #Bg/CloseBtn on Awake.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUISavingPotTipWindow : MonoBehaviour
{
    public Button CloseBtn;
    
    void Awake()
    {
        CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<Button>();
    }
    
}
