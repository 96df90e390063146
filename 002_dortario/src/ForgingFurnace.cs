/*
 * Turns the attached clickable collider into a shortcut to the gear bag tab, and hides the object
 * until guide group Story1_3_3 is complete.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class ForgingFurnace : MonoBehaviour
{
    private BaseColliderClick colliderClick;

    private void Awake()
    {
        colliderClick = GetComponent<BaseColliderClick>();
        // The click action is registered before the guide check, so it is already set if the
        // object is reactivated later.
        colliderClick.SetClickAction(OnClick);
        if (GameEntity.DataCtrl.Guide.IsGroupComplete(GuideGroupEnum.Story1_3_3) == false)
        {
            gameObject.SetActive(false);
            return;
        }
    
    }

    private void OnClick(PointerEventData eventData)
    {
        //跳转锻造界面
        GameEntity.MainTab.SetTab(MainTabEnum.GearBag);
        
    }
}
