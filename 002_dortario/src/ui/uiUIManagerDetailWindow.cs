namespace ui
{
    using UnityEngine;
    using Dortario.Framework;
    
    /// <summary>
    /// View holder for the detail window; each field is looked up by a fixed path under this object
    /// in Awake, so the prefab hierarchy must match these paths.
    /// </summary>
    public class uiUIManagerDetailWindow : MonoBehaviour
    {
        public UnityEngine.UI.Image Bg;
        public Dortario.Framework.ButtonPress closeBtn;
        /// <summary>
        /// The progress bar is a mask whose width is set directly in code to show the fill.
        /// </summary>
        public UnityEngine.UI.RectMask2D ProgressBar;
        public Dortario.MyText PieceNum;
        public Dortario.MyText ManagerName;
        public Dortario.MyText Quality;
        public Dortario.MyText ManagerNickname;
        public Dortario.MyText ManagerDesc;
        public UnityEngine.UI.Image SkillIcon;
        public UnityEngine.UI.Image SkillIcon2;
        public Dortario.MyText SkillText;
        public Dortario.MyText TextFrom_MyText;
        public UnityEngine.UI.ContentSizeFitter TextFrom_ContentSizeFitter;
        public Dortario.MyText TextTo_MyText;
        public UnityEngine.UI.ContentSizeFitter TextTo_ContentSizeFitter;
        public Dortario.MyText ProfitLv;
        public Dortario.MyText MaxPrecent;
        public Dortario.Framework.ButtonPress BtnInfo;
        public RectTransform BtnNode;
        public UnityEngine.UI.Image ReachUplimit;
        public UnityEngine.UI.Image NotUplimit;
        public UnityEngine.UI.Image LIcon;
        public Dortario.MyText NeedCountL;
        public Dortario.MyText NeedCountL2;
        public UnityEngine.UI.Image RIcon;
        public Dortario.MyText NeedCountR;
        public Dortario.Framework.ButtonPress BtnUpgrade;
        public Dortario.MyText UpgradeBtnTxt;
        public RectTransform BannerNode;

        /// <summary>
        /// Find returns null on a missing path and the chained GetComponent then throws, so every
        /// path must exist in the prefab.
        /// </summary>
        void Awake()
        {
            Bg = this.transform.Find("Bg").GetComponent<UnityEngine.UI.Image>();
            closeBtn = this.transform.Find("Bg/closeBtn").GetComponent<Dortario.Framework.ButtonPress>();
            ProgressBar = this.transform.Find("Bg/#UpNode/#DetailNode/#ProgressNode/ProgressBar").GetComponent<UnityEngine.UI.RectMask2D>();
            PieceNum = this.transform.Find("Bg/#UpNode/#DetailNode/#ProgressNode/PieceNum").GetComponent<Dortario.MyText>();
            ManagerName = this.transform.Find("Bg/#UpNode/#DetailNode/ManagerName").GetComponent<Dortario.MyText>();
            Quality = this.transform.Find("Bg/#UpNode/#DetailNode/Quality").GetComponent<Dortario.MyText>();
            ManagerNickname = this.transform.Find("Bg/#UpNode/#DetailNode/ManagerNickname").GetComponent<Dortario.MyText>();
            ManagerDesc = this.transform.Find("Bg/#UpNode/#DetailNode/ManagerDesc").GetComponent<Dortario.MyText>();
            SkillIcon = this.transform.Find("Bg/#MiddleNode/#MLNode/SkillIcon").GetComponent<UnityEngine.UI.Image>();
            SkillIcon2 = this.transform.Find("Bg/#MiddleNode/#MLNode/SkillIcon/SkillIcon2").GetComponent<UnityEngine.UI.Image>();
            SkillText = this.transform.Find("Bg/#MiddleNode/#MLNode/SkillText").GetComponent<Dortario.MyText>();
            TextFrom_MyText = this.transform.Find("Bg/#MiddleNode/#MLNode/#FromToNode/TextFrom").GetComponent<Dortario.MyText>();
            TextFrom_ContentSizeFitter = this.transform.Find("Bg/#MiddleNode/#MLNode/#FromToNode/TextFrom").GetComponent<UnityEngine.UI.ContentSizeFitter>();
            // TextTo sits under TextFrom, so it moves with the width of the "from" text.
            TextTo_MyText = this.transform.Find("Bg/#MiddleNode/#MLNode/#FromToNode/TextFrom/#/TextTo").GetComponent<Dortario.MyText>();
            TextTo_ContentSizeFitter = this.transform.Find("Bg/#MiddleNode/#MLNode/#FromToNode/TextFrom/#/TextTo").GetComponent<UnityEngine.UI.ContentSizeFitter>();
            ProfitLv = this.transform.Find("Bg/#MiddleNode/#MRNode/#MRUNode/ProfitLv").GetComponent<Dortario.MyText>();
            MaxPrecent = this.transform.Find("Bg/#MiddleNode/#MRNode/MaxPrecent").GetComponent<Dortario.MyText>();
            BtnInfo = this.transform.Find("Bg/#MiddleNode/BtnInfo").GetComponent<Dortario.Framework.ButtonPress>();
            BtnNode = this.transform.Find("Bg/BtnNode").GetComponent<RectTransform>();
            ReachUplimit = this.transform.Find("Bg/BtnNode/ReachUplimit").GetComponent<UnityEngine.UI.Image>();
            NotUplimit = this.transform.Find("Bg/BtnNode/NotUplimit").GetComponent<UnityEngine.UI.Image>();
            LIcon = this.transform.Find("Bg/BtnNode/NotUplimit/#LeftNode/LIcon").GetComponent<UnityEngine.UI.Image>();
            NeedCountL = this.transform.Find("Bg/BtnNode/NotUplimit/#LeftNode/NeedCountL").GetComponent<Dortario.MyText>();
            // The "/needed" part is a child of the owned count text.
            NeedCountL2 = this.transform.Find("Bg/BtnNode/NotUplimit/#LeftNode/NeedCountL/NeedCountL2").GetComponent<Dortario.MyText>();
            RIcon = this.transform.Find("Bg/BtnNode/NotUplimit/#RightNode/RIcon").GetComponent<UnityEngine.UI.Image>();
            NeedCountR = this.transform.Find("Bg/BtnNode/NotUplimit/#RightNode/NeedCountR").GetComponent<Dortario.MyText>();
            BtnUpgrade = this.transform.Find("Bg/BtnNode/BtnUpgrade").GetComponent<Dortario.Framework.ButtonPress>();
            UpgradeBtnTxt = this.transform.Find("Bg/BtnNode/BtnUpgrade/UpgradeBtnTxt").GetComponent<Dortario.MyText>();
            // BannerNode sits outside Bg, so resizing the background does not move it.
            BannerNode = this.transform.Find("BannerNode").GetComponent<RectTransform>();
        }
    }
}
