// Stand-in for Coffee.UIEffects (UIEffect, UIShadow) and Coffee.UIExtensions (UIParticle): components that the views
// look up by type and hold; none of their members is called, and nothing is drawn.
using UnityEngine.UI;

namespace Coffee.UIEffects
{
    public class UIEffect : BaseMeshEffect { public override void ModifyMesh(VertexHelper vh) { } }
    public class UIShadow : BaseMeshEffect { public override void ModifyMesh(VertexHelper vh) { } }
}

namespace Coffee.UIExtensions
{
    public class UIParticle : MaskableGraphic { }
}
