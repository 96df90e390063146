/*
 * Small helpers for Text, like the Image ones: set the string, set the colour, or change only the
 * alpha.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Framework
{

    public static class TextExtension
    {
        public static void SetText(this Text text, string str)
        {
            text.text = str;
        }

        /// <summary>
        /// 设置文本透明度
        /// </summary>
        /// <param name="text"></param>
        /// <param name="alpha"></param>
        public static void SetAlpha(this Text text, float alpha)
        {
            // The colour is read, its alpha replaced and the result written back. Changing a
            // channel on the copy returned by the property would not reach the Text.
            Color tempC = text.color;
            tempC.a = alpha;
            text.color = tempC;
        }

        /// <summary>
        /// 设置颜色
        /// </summary>
        /// <param name="text"></param>
        /// <param name="color"></param>
        public static void SetColor(this Text text, Color color)
        {
            text.color = color;
        }
    }
}
