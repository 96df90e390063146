/*
 * Shows a countdown label on a screen-following entity. The text component is found once on awake,
 * ShowUI toggles the whole GameObject, and SetText renders whole seconds as a clock string.
 */
using DG.Tweening;
using UnityEngine;

class BlindBoxTime:AutoFollowEntity
{
    #region 控件 
    private MyText text;
    #endregion

    #region 函数
    protected override void OnAwake()
    {
        text= transform.GetComponentInChildren<MyText>();
        //限定大小
        RectSize = new Vector2(160, 50);
        AnchorPos = new Vector2(0.5f, 0.5f);
    }
    #endregion
    
    public void ShowUI(bool show) {
        gameObject.SetActive(show);

    }

    public void SetText(int seconds)
    {
        text.SetText(TimeFormatUtils.ToClockString(seconds));


    }
}
