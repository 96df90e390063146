/*
 * Scales this object evenly from the safe area's height-to-width ratio, once, in Awake.
 */
using UnityEngine;

namespace Dortario.Game
{
    public class CanvasAdapterComp : MonoBehaviour
    {
        void Awake()
        {
            this.SetScale();
        }

        private void SetScale()
        {
            // A ratio of 1.6 gives 0.8, 1.8833 gives 0.9 and 2.1666667 gives 1. Mathf.Lerp clamps
            // below 1.6 to 0.8, and above 2.1666667 the scale stays 1.
            float ratio = Screen.safeArea.height * 1.0f / Screen.safeArea.width;
            float startR = 1.6f;
            float endR = 2.1666667f;

            float scale = 1;
            if (ratio <= endR)
            {
                scale = Mathf.Lerp(0.8f, 1f, (ratio - startR) / (endR - startR));
            }

            transform.localScale = new Vector3(scale, scale, scale);
        }
    }
}
