/*
 * In Awake, shrinks this object when the screen is wider than 1080:2340. For example, a 1080x1920
 * screen has rate 0.5625, giving a scale of 0.4615/0.5625 ≈ 0.82 times ExtraScale.
 */
using UnityEngine;

public class WindowAdaption : MonoBehaviour
{
    private readonly float ScaleStandard = 0.46153846f;
    private const float Height_Standard = 2340f;

    private const float Width_Standard = 1080f;
    public float ExtraScale = 1f;
    private void Awake()
    {
        var W = (float)Screen.width;
        var H = (float)Screen.height;
        var rate = W / H;
        if (rate <= this.ScaleStandard)
        {
            return;
        }

        this.transform.localScale = Vector3.one * this.ScaleStandard / rate * ExtraScale;
    }
}
