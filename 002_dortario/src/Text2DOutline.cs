using UnityEngine;

/// <summary>
/// Outline and gradient colours of a text. The colour helpers go through UIHelper, which keeps the
/// colour a grey or green setting replaced, so ResetText2DOutlineColor can put it back.
/// </summary>
public class Text2DOutline : MonoBehaviour
{
    public Color OutlineColor = Color.black;

    public Gradient TextGradient = new Gradient();

    public void SetText2DOutlineColorGray() => UIHelper.SetText2DOutlineColorGray(this);

    public void SetText2DOutlineColorGreen() => UIHelper.SetText2DOutlineColorGreen(this);

    public void ResetText2DOutlineColor() => UIHelper.ResetText2DOutlineColor(this);

    public void SetText2DOutLineColorGrayInCircScroll() => UIHelper.SetText2DOutLineColorGrayInCircScroll(this);

    public void SetText2DOutLineColorGreenInCircScroll() => UIHelper.SetText2DOutLineColorGreenInCircScroll(this);
}
