/*
 * Finds the coin window's widgets by fixed paths in Awake. The count node is looked up twice, once
 * for its text and once for its size fitter. A missing node makes Find return null and the chained
 * GetComponent throw.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace Dortario.Game
{
    public class uiUIStoreActivityCoinWindow : MonoBehaviour
    {
        public ButtonPress btnClose;
        public MyText desc;
        public Image Icon;
        public MyText count_MyText;
        /// <summary>
        /// Same node as count_MyText; only its ContentSizeFitter is taken here.
        /// </summary>
        public ContentSizeFitter count_ContentSizeFitter;
        public Button buyBtn;
        public Image costIcon;
        public MyText costCount;

        private void Awake()
        {
            btnClose = transform.Find("#bg/btnClose").GetComponent<ButtonPress>();
            desc = transform.Find("#bg/#/desc").GetComponent<MyText>();
            Icon = transform.Find("#bg/Icon").GetComponent<Image>();
            count_MyText = transform.Find("#bg/#/count").GetComponent<MyText>();
            count_ContentSizeFitter = transform.Find("#bg/#/count").GetComponent<ContentSizeFitter>();
            buyBtn = transform.Find("#bg/buyBtn").GetComponent<Button>();
            costIcon = transform.Find("#bg/buyBtn/costIcon").GetComponent<Image>();
            costCount = transform.Find("#bg/buyBtn/costCount").GetComponent<MyText>();
        }
    }
}
