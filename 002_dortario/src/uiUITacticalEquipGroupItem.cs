/*
 * Finds the EquipGroup ScrollRect child in Awake, so the equipment list can get the circular
 * scroll view component on it.
 */
using UnityEngine;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine.UI;
using Spine.Unity;


//此脚本会在绑定后自动生成
public class uiUITacticalEquipGroupItem : MonoBehaviour
{
    public UnityEngine.UI.ScrollRect EquipGroup;
    
    private void Awake()
    {
        EquipGroup = transform.Find("EquipGroup").GetComponent<UnityEngine.UI.ScrollRect>();
        
    }
}
