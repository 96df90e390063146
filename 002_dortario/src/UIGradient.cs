using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A two-colour gradient over a UI graphic. Nothing is drawn here, so it keeps the colours it is given.
/// </summary>
public class UIGradient : BaseMeshEffect
{
    public Color color1 = Color.white;
    public Color color2 = Color.white;

    public void SetGradientColor(Color c1, Color c2)
    {
        color1 = c1;
        color2 = c2;
        if (graphic != null)
            graphic.SetVerticesDirty();
    }

    public override void ModifyMesh(VertexHelper vh)
    {
    }
}
