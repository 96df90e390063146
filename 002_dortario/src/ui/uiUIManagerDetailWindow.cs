/*
 * Holds references to the manager detail window's widgets and fills them in Awake. Each reference
 * is found at a fixed child path under the window root, and the named component is taken from that
 * object. The paths must match the prefab hierarchy: a missing path makes Find return null, and
 * the GetComponent call on it throws. UIManagerDetailWindow reads these fields to lay out and
 * style its sections.
 */
namespace ui
{
    using UnityEngine;
    using Dortario.Framework;
    
    public class uiUIManagerDetailWindow : MonoBehaviour
    {
        public UnityEngine.UI.Image Bg;
        public ButtonPress closeBtn;
        /// <summary>
        /// Acts as the progress fill. UIManagerDetailWindow sets its width from its parent's width,
        /// so that parent serves as the progress track.
        /// </summary>
        public UnityEngine.UI.RectMask2D ProgressBar;
        public MyText PieceNum;
        public MyText ManagerName;
        public MyText Quality;
        public MyText ManagerNickname;
        public MyText ManagerDesc;
        public UnityEngine.UI.Image SkillIcon;
        /// <summary>
        /// Child of SkillIcon, showing the config icon over the fixed frame for type 1 managers.
        /// </summary>
        public UnityEngine.UI.Image SkillIcon2;
        public MyText SkillText;
        /// <summary>
        /// TextFrom and TextTo each expose two components taken from one object, and TextTo sits
        /// under TextFrom in the hierarchy.
        /// </summary>
        public MyText TextFrom_MyText;
        public UnityEngine.UI.ContentSizeFitter TextFrom_ContentSizeFitter;
        public MyText TextTo_MyText;
        public UnityEngine.UI.ContentSizeFitter TextTo_ContentSizeFitter;
        public MyText ProfitLv;
        public MyText MaxPrecent;
        public ButtonPress BtnInfo;
        /// <summary>
        /// Parent of the cost rows and the upgrade button, so deactivating it hides all of them.
        /// </summary>
        public RectTransform BtnNode;
        public UnityEngine.UI.Image ReachUplimit;
        public UnityEngine.UI.Image NotUplimit;
        /// <summary>
        /// LIcon through NeedCountR sit under NotUplimit, so they appear only while that node is
        /// active.
        /// </summary>
        public UnityEngine.UI.Image LIcon;
        public MyText NeedCountL;
        public MyText NeedCountL2;
        public UnityEngine.UI.Image RIcon;
        public MyText NeedCountR;
        public ButtonPress BtnUpgrade;
        public MyText UpgradeBtnTxt;
        /// <summary>
        /// Found directly under the root rather than under Bg.
        /// </summary>
        public RectTransform BannerNode;

        void Awake()
        {
            // Bg is the node whose height UIManagerDetailWindow changes for each layout.
            Bg = this.transform.Find("Bg").GetComponent<UnityEngine.UI.Image>();
            closeBtn = this.transform.Find("Bg/closeBtn").GetComponent<ButtonPress>();
            ProgressBar = this.transform.Find("Bg/#UpNode/#DetailNode/#ProgressNode/ProgressBar").GetComponent<UnityEngine.UI.RectMask2D>();
            PieceNum = this.transform.Find("Bg/#UpNode/#DetailNode/#ProgressNode/PieceNum").GetComponent<MyText>();
            ManagerName = this.transform.Find("Bg/#UpNode/#DetailNode/ManagerName").GetComponent<MyText>();
            Quality = this.transform.Find("Bg/#UpNode/#DetailNode/Quality").GetComponent<MyText>();
            ManagerNickname = this.transform.Find("Bg/#UpNode/#DetailNode/ManagerNickname").GetComponent<MyText>();
            ManagerDesc = this.transform.Find("Bg/#UpNode/#DetailNode/ManagerDesc").GetComponent<MyText>();
            SkillIcon = this.transform.Find("Bg/#MiddleNode/#MLNode/SkillIcon").GetComponent<UnityEngine.UI.Image>();
            SkillIcon2 = this.transform.Find("Bg/#MiddleNode/#MLNode/SkillIcon/SkillIcon2").GetComponent<UnityEngine.UI.Image>();
            SkillText = this.transform.Find("Bg/#MiddleNode/#MLNode/SkillText").GetComponent<MyText>();
            TextFrom_MyText = this.transform.Find("Bg/#MiddleNode/#MLNode/#FromToNode/TextFrom").GetComponent<MyText>();
            TextFrom_ContentSizeFitter = this.transform.Find("Bg/#MiddleNode/#MLNode/#FromToNode/TextFrom").GetComponent<UnityEngine.UI.ContentSizeFitter>();
            TextTo_MyText = this.transform.Find("Bg/#MiddleNode/#MLNode/#FromToNode/TextFrom/#/TextTo").GetComponent<MyText>();
            TextTo_ContentSizeFitter = this.transform.Find("Bg/#MiddleNode/#MLNode/#FromToNode/TextFrom/#/TextTo").GetComponent<UnityEngine.UI.ContentSizeFitter>();
            ProfitLv = this.transform.Find("Bg/#MiddleNode/#MRNode/#MRUNode/ProfitLv").GetComponent<MyText>();
            MaxPrecent = this.transform.Find("Bg/#MiddleNode/#MRNode/MaxPrecent").GetComponent<MyText>();
            BtnInfo = this.transform.Find("Bg/#MiddleNode/BtnInfo").GetComponent<ButtonPress>();
            BtnNode = this.transform.Find("Bg/BtnNode").GetComponent<RectTransform>();
            ReachUplimit = this.transform.Find("Bg/BtnNode/ReachUplimit").GetComponent<UnityEngine.UI.Image>();
            NotUplimit = this.transform.Find("Bg/BtnNode/NotUplimit").GetComponent<UnityEngine.UI.Image>();
            LIcon = this.transform.Find("Bg/BtnNode/NotUplimit/#LeftNode/LIcon").GetComponent<UnityEngine.UI.Image>();
            NeedCountL = this.transform.Find("Bg/BtnNode/NotUplimit/#LeftNode/NeedCountL").GetComponent<MyText>();
            NeedCountL2 = this.transform.Find("Bg/BtnNode/NotUplimit/#LeftNode/NeedCountL/NeedCountL2").GetComponent<MyText>();
            RIcon = this.transform.Find("Bg/BtnNode/NotUplimit/#RightNode/RIcon").GetComponent<UnityEngine.UI.Image>();
            NeedCountR = this.transform.Find("Bg/BtnNode/NotUplimit/#RightNode/NeedCountR").GetComponent<MyText>();
            BtnUpgrade = this.transform.Find("Bg/BtnNode/BtnUpgrade").GetComponent<ButtonPress>();
            UpgradeBtnTxt = this.transform.Find("Bg/BtnNode/BtnUpgrade/UpgradeBtnTxt").GetComponent<MyText>();
            BannerNode = this.transform.Find("BannerNode").GetComponent<RectTransform>();
        }
    }
}
