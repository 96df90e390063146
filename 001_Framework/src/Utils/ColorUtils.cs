using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Hex text ("RRGGBB" or "RRGGBBAA", with or without '#') to and from Color.
/// </summary>
public static class ColorUtils
{
    /// <summary>
    /// Six digits take <paramref name="alpha"/>; eight digits carry their own alpha.
    /// Text that is not hex logs an error and gives white.
    /// </summary>
    public static Color HexToColor(this string hex, float alpha = 1f)
    {
        var s = (hex ?? "").Trim().TrimStart('#');
        if ((s.Length != 6 && s.Length != 8) || !uint.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v))
        {
            Debug.LogError("ColorUtils.HexToColor: bad hex color " + hex);
            return new Color(1f, 1f, 1f, alpha);
        }
        if (s.Length == 6) v = (v << 8) | 0xFF;
        else alpha = (v & 0xFF) / 255f;
        return new Color((v >> 24) / 255f, ((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, alpha);
    }

    /// <summary>"RRGGBBAA", alpha included.</summary>
    public static string ColorToHex(Color color)
    {
        int C(float f) => Mathf.RoundToInt(Mathf.Clamp01(f) * 255f);
        return $"{C(color.r):X2}{C(color.g):X2}{C(color.b):X2}{C(color.a):X2}";
    }
}
