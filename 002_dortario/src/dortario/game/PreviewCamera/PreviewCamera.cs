/*
 * Keeps a preview camera hidden by default: Awake caches its AudioListener, and Start deactivates
 * the object and destroys that listener.
 */
using UnityEngine;

namespace Dortario.Game.PreviewCamera
{
    public class PreviewCamera : MonoBehaviour
    {
        private AudioListener audioListener;

        private void Awake()
        {
            // 获取 AudioListener 组件
            audioListener = GetComponent<AudioListener>();
        }

        private void Start()
        {
            //默认关闭
            gameObject.SetActive(false);
            // 销毁 AudioListener
            Destroy(audioListener);
        }
    }
}
