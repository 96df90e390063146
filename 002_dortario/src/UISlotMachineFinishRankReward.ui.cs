/*
 * Binds the reward panel's scroll rect, vertical layout content and go button by child path when
 * the object wakes; each path must match the prefab hierarchy, or GetComponent is called on null.
 */
using UnityEngine;
using UnityEngine.UI;

    public class uiUISlotMachineFinishRankReward : MonoBehaviour
    {
        public ScrollRect scrollView;
        public VerticalLayoutGroup rewardContent;
        public ButtonPress btnGo;

        private void Awake()
        {
            this.scrollView = this.transform.Find("scrollView").GetComponent<ScrollRect>();
            this.rewardContent = this.transform.Find("scrollView/#/rewardContent").GetComponent<VerticalLayoutGroup>();
            this.btnGo = this.transform.Find("btnGo").GetComponent<ButtonPress>();

        }

    }
