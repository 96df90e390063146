using UnityEngine.UI;

/// <summary>
/// A gradient over a text's letters, set up in the prefab.
/// </summary>
public class UITextGradient : BaseMeshEffect
{
    public override void ModifyMesh(VertexHelper vh)
    {
    }
}
