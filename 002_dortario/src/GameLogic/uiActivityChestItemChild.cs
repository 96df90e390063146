/*
 * Looks up the four images of a chest preview cell by fixed child paths in Awake. The two icons
 * sit under "bg/#mask", while the mask image is the separate child "bg/mask". A missing path
 * leaves Find returning null, so GetComponent throws.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameLogic
{
    public class uiActivityChestItemChild : MonoBehaviour
    {
        public Image bg;
        public Image deviceIcon;
        public Image RareIcon;
        public Image mask;

        private void Awake()
        {
            bg = transform.Find("bg").GetComponent<Image>();
            deviceIcon = transform.Find("bg/#mask/deviceIcon").GetComponent<Image>();
            RareIcon = transform.Find("bg/#mask/RareIcon").GetComponent<Image>();
            mask = transform.Find("bg/mask").GetComponent<Image>();
        }
    }
}
