/*
 * Finds the Slots RectTransform child by name in Awake, for the dressed-equipment row to build its
 * slots from.
 */
using UnityEngine;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine.UI;
using Spine.Unity;


//此脚本会在绑定后自动生成
public class uiUITacticalDressedEquipsItem : MonoBehaviour
{
    public UnityEngine.RectTransform Slots;
    
    private void Awake()
    {
        Slots = transform.Find("Slots").GetComponent<UnityEngine.RectTransform>();
        
    }
}
