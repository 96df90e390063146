/*
 * Hides this box when it is clicked. If a UIBottomWindow is open, it then runs the callback set
 * through SetCallback and asks the guide controller to check for a story-object click. With no
 * bottom window open, the click only hides the box.
 */
using System;
using Dortario.Framework;
using UnityEngine;

public class GuideStoryBox1_5 : MonoBehaviour, IClickable
{
    private Action callback;
    
    public void OnClick()
    {
        gameObject.SetActive(false);
        UIBottomWindow uiBottomWindow = GameEntity.UICtrl.GetOpenWindow<UIBottomWindow>();
        if (uiBottomWindow != null)
        {
            RectTransform targetTrans = uiBottomWindow.GetExploreRectTransform();
            Vector3 objPos = GameEntity.UICtrl.WorldPos3dToUICameraWorldPos(transform.position);
            
            callback?.Invoke();
            
            GameEntity.GuideCtrl.CheckGuide(GuideCheckType.StoryObjClicked);
        }
    }

    public void SetCallback(Action callback)
    {
        this.callback = callback;
    }
}
