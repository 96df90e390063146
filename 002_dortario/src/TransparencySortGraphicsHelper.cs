/*
 * Sets transparency sorting to a custom Y axis, applied from both the static constructor and
 * Unity's load-time hook.
 */
using UnityEngine;
using UnityEngine.Rendering;

internal class TransparencySortGraphicsHelper
{
    static TransparencySortGraphicsHelper()
    {
        OnLoad();
    }

    [RuntimeInitializeOnLoadMethod]
    private static void OnLoad()
    {
        GraphicsSettings.transparencySortMode = TransparencySortMode.CustomAxis;
        GraphicsSettings.transparencySortAxis = new Vector3(0, 1, 0);
    }
}
