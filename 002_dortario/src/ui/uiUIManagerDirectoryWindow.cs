/*
 * Finds the directory window's scroll rect and its content transform by fixed paths under the
 * window root when the component wakes.
 */
namespace ui
{
    using UnityEngine;
    using Dortario.Framework;
    
    public class uiUIManagerDirectoryWindow : MonoBehaviour
    {
        public UnityEngine.UI.ScrollRect ScrollRect;
        public RectTransform Content;

        void Awake()
        {
            ScrollRect = this.transform.Find("#BgColor/ScrollRect").GetComponent<UnityEngine.UI.ScrollRect>();
            Content = this.transform.Find("#BgColor/ScrollRect/#/Content").GetComponent<RectTransform>();
        }
    }
}
