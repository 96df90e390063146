/*
 * Binds the rank window's close button, countdown text, scroll view, row content and embedded
 * reward panel by child path when the object wakes. The panel is bound as a plain GameObject, and
 * UISlotMachineRank wakes its own UISlotMachineFinishRankReward on it.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

    public class uiUISlotMachineRank : MonoBehaviour
    {
        public ButtonPress btnColse;
        public MyText duringTimeTxt;
        public ScrollRect scrollView;
        public VerticalLayoutGroup content;
        public GameObject uiUISlotMachineFinishRankReward;

        private void Awake()
        {
            this.btnColse = this.transform.Find("#/#topContent/btnColse").GetComponent<ButtonPress>();
            this.duringTimeTxt = this.transform.Find("#/#topContent/#/duringTimeTxt").GetComponent<MyText>();
            this.scrollView = this.transform.Find("#/scrollView").GetComponent<ScrollRect>();
            this.content = this.transform.Find("#/scrollView/#/content").GetComponent<VerticalLayoutGroup>();
            this.uiUISlotMachineFinishRankReward = this.transform.Find("#/#topContent/ui#UISlotMachineFinishRankReward").gameObject;

        }

    }
