using DG.Tweening;
using UnityEngine;

namespace Dortario.Game
{
    /// <summary>
    /// 动画：VideoButton2
    /// </summary>
    public class Animation_VideoButton2 : MonoBehaviour
    {
        public int x = -40;

        void OnEnable()
        {
            Move();
        }

        void Move()
        {
            RectTransform rect = GetComponent<RectTransform>();
            // The object starts at half its own width on x; y comes from the local position, not
            // the world one.
            transform.localPosition = new Vector3(rect.sizeDelta.x / 2, rect.localPosition.y, rect.transform.localPosition.z);
            // Slides in to x over 0.3 seconds every time the object is enabled.
            transform.DOLocalMoveX(x, 0.30f);
        }
    }
}
