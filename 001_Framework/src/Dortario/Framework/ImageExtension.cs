/*
 * Small helpers for UnityEngine.UI Image. They fit the rect size to the sprite's aspect ratio
 * inside a bounding box, and set the colour or only its alpha.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Framework{
    public static class ImageExtension
    {
        public static void ResetSize(this Image image, Vector2 targetSize)   //Vector2 targetSize 大边的尺寸 而非具体数值
        {
            // The image needs a sprite; the sprite's rect gives the aspect ratio that the result
            // keeps.
            Vector2 size = image.sprite.rect.size;
            float scalar = size.x / size.y;

            float targetScalar = targetSize.x / targetSize.y;
            // One axis of the box shrinks so the sprite fits inside it. For example, a 200x100
            // sprite (ratio 2.0) in a 100x100 box: 2.0 >= 1.0, so height becomes 100 / 2 = 50,
            // giving 100x50.
            if (scalar >= targetScalar)
            {
                targetSize.y = targetSize.x / scalar;
            }
            else
            {
                targetSize.x = targetSize.y * scalar;
            }
            image.rectTransform.sizeDelta = targetSize;
        }

        public static void ResetSize(this Image image, float sizeX, float sizeY)
        {
            ResetSize(image, new Vector2(sizeX, sizeY));
        }

        /// <summary>
        /// 设置图片透明度
        /// </summary>
        /// <param name="image"></param>
        /// <param name="alpha"></param>
        public static void SetAlpha(this Image image, float alpha)
        {
            // Color is a struct, so it is read, edited and assigned back; the RGB channels are
            // kept.
            Color tempC = image.color;
            tempC.a = alpha;
            image.color = tempC;
        }

        /// <summary>
        /// 设置颜色
        /// </summary>
        /// <param name="image"></param>
        /// <param name="color"></param>
        public static void SetColor(this Image image, Color color)
        {
            image.color = color;
        }
    }
}
