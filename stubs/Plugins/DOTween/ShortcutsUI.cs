// Stand-in for DOTween (DG.Tweening): the DO* shortcuts on uGUI types (Graphic, Image, Text, Slider, ScrollRect).
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensionsUI
    {
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic g, float endValue, float duration) => ShortcutExtensions.Fade(g, () => g.color, v => g.color = v, endValue, duration);
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic g, Color endValue, float duration) => ShortcutExtensions.Col(g, () => g.color, v => g.color = v, endValue, duration);

        /// <summary>Writes the end text in, a few more characters each frame.</summary>
        public static TweenerCore<string, string, StringOptions> DOText(this Text text, string endValue, float duration, bool richTextEnabled = true)
            => new TweenerCore<string, string, StringOptions>(() => text.text, v => text.text = v, endValue ?? "", duration,
                (a, b, k) => k >= 1 ? b : b.Substring(0, (int)(b.Length * Math.Clamp(k, 0, 1))), null, null).SetTarget(text);

        /// <summary>
        /// The snapping argument is ignored here; in DOTween, true rounds the slider value to whole
        /// numbers.
        /// </summary>
        public static TweenerCore<float, float, FloatOptions> DOValue(this Slider s, float endValue, float duration, bool snapping = false) => ShortcutExtensions.F(s, () => s.value, v => s.value = v, endValue, duration);
        public static TweenerCore<float, float, FloatOptions> DOVerticalNormalizedPos(this ScrollRect s, float endValue, float duration, bool snapping = false)
            => ShortcutExtensions.F(s, () => s.verticalNormalizedPosition, v => s.verticalNormalizedPosition = v, endValue, duration);
    }
}
