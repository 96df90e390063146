/// <summary>FlyAnimCtrl targets named by ResFlyAnimType.</summary>
public static class ResFlyAnimTypeExtension
{
    public static void SetAnimTarget(this FlyAnimCtrl ctrl, ResFlyAnimType target, UnityEngine.Transform trans)
    {
        // Passes the enum's numeric value, so renumbering or reordering ResFlyAnimType members
        // changes which target gets set.
        ctrl.SetAnimTarget((int)target, trans);
    }
}
