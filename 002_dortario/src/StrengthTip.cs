/*
 * Small screen-following strength marker whose child images are enabled only while in screen view.
 * OnAwake caches the anim child and its images and sets a 30 by 30 follow rect; SetShow toggles
 * that child.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class StrengthTip : AutoFollowEntity
{
    GameObject animObj;
    Image[] images;

    protected override void OnAwake()
    {
        animObj = transform.Find("anim")?.gameObject;
        // Images are captured once here, and only those on objects active at this point are
        // included, because the call skips inactive children by default.
        images = animObj.GetComponentsInChildren<Image>();


        RectSize = new Vector2(30, 30);
        AnchorPos = new Vector2(0.5f, 0.5f);
    }

    protected override void OnInScreenView()
    {
        for (int i = 0; i < images.Length; i++)
        {
            images[i].enabled = true;
        }
    }

    protected override void OnOutScreenView()
    {
        for (int i = 0; i < images.Length; i++)
        {
            images[i].enabled = false;
        }
    }

    public void SetShow (bool isShow)
    {
        // Toggles the whole anim child, separately from the per-image enabling done by the screen
        // view callbacks.
        animObj?.SetActive(isShow);
    }

    public void SetValue(float colorRatio)
    {

    }
}
