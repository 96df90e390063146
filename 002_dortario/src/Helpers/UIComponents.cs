using UnityEngine;
using UnityEngine.UI;

// UI components the generated view bindings (uiUI*) look up by type; the views use no member of them.

/// <summary>Raw image of the project's UI (spine render targets of the lottery views).</summary>
public class MyRawImage : RawImage
{
}

/// <summary>Image tinted as a color mask (glow backgrounds).</summary>
public class ImageColorMask : Image
{
}

/// <summary>Per-state colors of a button image.</summary>
public class ImageColorConfig : MonoBehaviour
{
}

/// <summary>Horizontal scroll list.</summary>
public class HorizontalScrollView : ScrollRect
{
}
