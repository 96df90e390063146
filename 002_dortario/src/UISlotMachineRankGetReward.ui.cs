/*
 * Binds the reward window's rank text, horizontal scroll view, row content and confirm button by
 * child path when the object wakes; each path must match the prefab hierarchy, or GetComponent is
 * called on null and throws.
 */
using UnityEngine;
using UnityEngine.UI;

    public class uiUISlotMachineRankGetReward : MonoBehaviour
    {
        public MyText rankTxt;
        public ScrollRect scorllView;
        public HorizontalLayoutGroup content;
        public ButtonPress btnSure;

        private void Awake()
        {
            this.rankTxt = this.transform.Find("#/#/rankTxt").GetComponent<MyText>();
            this.scorllView = this.transform.Find("#/#/scorllView").GetComponent<ScrollRect>();
            this.content = this.transform.Find("#/#/scorllView/#/content").GetComponent<HorizontalLayoutGroup>();
            this.btnSure = this.transform.Find("#/btnSure").GetComponent<ButtonPress>();

        }

    }
