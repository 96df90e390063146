/*
 * Scrolls the texture of this object's Image material by adding speed × deltaTime to a running UV
 * offset every frame. If there is no Image at Start, Update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    /// <summary>
    /// 动画：纹理偏移
    /// </summary>
    public class Animation_MoveBg : MonoBehaviour
    {
        public float speedX = 0.2f;
        public float speedY = 0.2f;

        Material mat;
        float offsetX;
        float offsetY;

        private void Start()
        {
            Image img = GetComponent<Image>();
            if (img != null)
            {
                mat = img.material;
            }
        }

        private void Update()
        {
            if (mat == null)
            {
                return;
            }
            
            offsetX += speedX * Time.deltaTime;
            offsetY += speedY * Time.deltaTime;
            // The offset keeps adding up, so with speed 0.2 it reaches 2 after 10 seconds, and the
            // texture wrap mode decides how that looks.
            mat.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
        }
    }

}
