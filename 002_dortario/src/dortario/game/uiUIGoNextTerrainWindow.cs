/*
 * Holds references to every widget of the go-next-terrain prefab, resolved in Awake by fixed child
 * paths under this object's transform. Fields are public and typed per component, and several
 * point at one node read once per component type. UIGoNextTerrainWindow reads and writes the UI
 * through these fields.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace Dortario.Game
{
    /// <summary>
    /// Paths must match the prefab hierarchy exactly; segments such as "#" and "#bubbleShadow" are
    /// literal child names.
    /// </summary>
    public class uiUIGoNextTerrainWindow : MonoBehaviour
    {
        /// <summary>
        /// Root background node, fetched both as its Image and as its layout group.
        /// </summary>
        public UnityEngine.UI.Image Bg_Image;

        public UnityEngine.UI.VerticalLayoutGroup Bg_VerticalLayoutGroup;

        public UnityEngine.UI.LayoutElement Top;

        /// <summary>
        /// Close and Info get their click listeners in the window's OnAwake.
        /// </summary>
        public UnityEngine.UI.Button Close;

        public UnityEngine.UI.Button Info;

        /// <summary>
        /// Current and Next hold the image and name of the map being left and of the map to unlock.
        /// </summary>
        public UnityEngine.RectTransform Current;

        public UnityEngine.UI.Image CurrentImg;

        public MyText CurrentName;

        public UnityEngine.UI.Image RightArrow;

        public UnityEngine.RectTransform Next;

        public UnityEngine.UI.Image NextImg;

        public MyText NextName;

        /// <summary>
        /// The window hides Center as a whole on the last terrain.
        /// </summary>
        public UnityEngine.UI.VerticalLayoutGroup Center;

        /// <summary>
        /// Supervisor upgrade row. Its layout group is the object the window toggles, and the two
        /// texts show the current and next rate per hour.
        /// </summary>
        public UnityEngine.UI.Image UpgradePropInfo_Image;

        public UnityEngine.UI.HorizontalLayoutGroup UpgradePropInfo_HorizontalLayoutGroup;

        public MyText CurUpgradePropText;

        public MyText RequireUpgradePropText;
        
        /// <summary>
        /// Income requirement row. CurIncomeTxt shows the player's multiple and RequireIncomeTxt
        /// the target, both as percentages.
        /// </summary>
        public UnityEngine.UI.Image NextRequireIncomeNode_Image;

        public UnityEngine.UI.HorizontalLayoutGroup NextRequireIncomeNode_HorizontalLayoutGroup;

        public MyText CurIncomeTxt;
        
        public MyText RequireIncomeTxt;

        /// <summary>
        /// Unlock and reward section, holding a scroll view and the tooltip bubble.
        /// </summary>
        public UnityEngine.UI.Image UnlockAndRewardNode_Image;

        public UnityEngine.UI.LayoutElement UnlockAndRewardNode_LayoutElement;

        public UnityEngine.UI.ScrollRect unlockSw;

        /// <summary>
        /// Parent of the spawned reward items; the window rebuilds its layout after changing them.
        /// </summary>
        public UnityEngine.UI.HorizontalLayoutGroup content_HorizontalLayoutGroup;

        public UnityEngine.UI.ContentSizeFitter content_ContentSizeFitter;

        /// <summary>
        /// Tooltip bubble placed above a tapped item. After each rebuild, bubbleShadowWidth is
        /// resized to match bubbleWidth_Image.
        /// </summary>
        public UnityEngine.RectTransform bubble;

        public UnityEngine.UI.Image bubbleShadowWidth;

        public UnityEngine.UI.Image bubbleWidth_Image;

        public UnityEngine.UI.ContentSizeFitter bubbleWidth_ContentSizeFitter;

        public UnityEngine.UI.HorizontalLayoutGroup bubbleWidth_HorizontalLayoutGroup;

        public MyText bubbleTxt_MyText;

        public UnityEngine.UI.ContentSizeFitter bubbleTxt_ContentSizeFitter;

        /// <summary>
        /// Mask button whose press hides the bubble.
        /// </summary>
        public ButtonPress bubbleMaskBtn;

        /// <summary>
        /// The GoNext node carries the button plus cost, scale-animation and layout components. The
        /// window uses the CostButton's Btn and Cost.
        /// </summary>
        public UnityEngine.UI.Button GoNext_Button;

        public CostButton GoNext_CostButton;

        public Dortario.Game.ButtonScaleAnim GoNext_ButtonScaleAnim;

        public UnityEngine.UI.LayoutElement GoNext_LayoutElement;

        /// <summary>
        /// Cost label under GoNext; its outline is recolored by affordability.
        /// </summary>
        public MyText Cost;

        /// <summary>
        /// RedDot and finger are shown only when the next terrain can be unlocked and paid for.
        /// </summary>
        public RedDoter RedDot;

        public UnityEngine.UI.Image finger;

        /// <summary>
        /// Tip sits under Bg outside Center, so it stays visible on the last terrain.
        /// </summary>
        public MyText Tip;

        /// <summary>
        /// Runs when the component wakes and overwrites any value assigned in the inspector.
        /// Transform.Find returns null for a missing path, so a renamed or moved node makes the
        /// GetComponent call after it throw.
        /// </summary>
        private void Awake() 
        {
            // GetComponent yields null when the node lacks that component, so a missing component
            // only shows up at first use.
            this.Bg_Image = this.transform.Find("Bg").GetComponent<UnityEngine.UI.Image>();
            this.Bg_VerticalLayoutGroup = this.transform.Find("Bg").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
            this.Top = this.transform.Find("Bg/Top").GetComponent<UnityEngine.UI.LayoutElement>();
            this.Close = this.transform.Find("Bg/Top/Close").GetComponent<UnityEngine.UI.Button>();
            this.Info = this.transform.Find("Bg/Top/Info").GetComponent<UnityEngine.UI.Button>();
            this.Current = this.transform.Find("Bg/Top/#/Current").GetComponent<UnityEngine.RectTransform>();
            this.CurrentImg = this.transform.Find("Bg/Top/#/Current/CurrentImg").GetComponent<UnityEngine.UI.Image>();
            this.CurrentName = this.transform.Find("Bg/Top/#/Current/CurrentName").GetComponent<MyText>();
            this.RightArrow = this.transform.Find("Bg/Top/#/RightArrow").GetComponent<UnityEngine.UI.Image>();
            this.Next = this.transform.Find("Bg/Top/#/Next").GetComponent<UnityEngine.RectTransform>();
            this.NextImg = this.transform.Find("Bg/Top/#/Next/NextImg").GetComponent<UnityEngine.UI.Image>();
            this.NextName = this.transform.Find("Bg/Top/#/Next/NextName").GetComponent<MyText>();
            this.Center = this.transform.Find("Bg/Center").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
            
            // Each Center row node is looked up twice, once for its Image and once for its layout
            // group.
            this.UpgradePropInfo_Image = this.transform.Find("Bg/Center/UpgradePropInfo").GetComponent<UnityEngine.UI.Image>();
            this.UpgradePropInfo_HorizontalLayoutGroup = this.transform.Find("Bg/Center/UpgradePropInfo").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
            this.CurUpgradePropText = this.transform.Find("Bg/Center/UpgradePropInfo/#/#/CurUpgradePropText").GetComponent<MyText>();
            this.RequireUpgradePropText = this.transform.Find("Bg/Center/UpgradePropInfo/#/#/RequireUpgradePropText").GetComponent<MyText>();
            
            this.NextRequireIncomeNode_Image = this.transform.Find("Bg/Center/NextRequireIncomeNode").GetComponent<UnityEngine.UI.Image>();
            this.NextRequireIncomeNode_HorizontalLayoutGroup = this.transform.Find("Bg/Center/NextRequireIncomeNode").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
            this.CurIncomeTxt = this.transform.Find("Bg/Center/NextRequireIncomeNode/#/#/CurIncomeTxt").GetComponent<MyText>();
            this.RequireIncomeTxt = this.transform.Find("Bg/Center/NextRequireIncomeNode/#/#/RequireIncomeTxt").GetComponent<MyText>();
            
            this.UnlockAndRewardNode_Image = this.transform.Find("Bg/Center/UnlockAndRewardNode").GetComponent<UnityEngine.UI.Image>();
            this.UnlockAndRewardNode_LayoutElement = this.transform.Find("Bg/Center/UnlockAndRewardNode").GetComponent<UnityEngine.UI.LayoutElement>();
            this.unlockSw = this.transform.Find("Bg/Center/UnlockAndRewardNode/unlockSw").GetComponent<UnityEngine.UI.ScrollRect>();
            // Content and bubble paths all run through UnlockAndRewardNode, so moving that node
            // means updating every path below.
            this.content_HorizontalLayoutGroup = this.transform.Find("Bg/Center/UnlockAndRewardNode/unlockSw/#/content").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
            this.content_ContentSizeFitter = this.transform.Find("Bg/Center/UnlockAndRewardNode/unlockSw/#/content").GetComponent<UnityEngine.UI.ContentSizeFitter>();
            this.bubble = this.transform.Find("Bg/Center/UnlockAndRewardNode/bubble").GetComponent<UnityEngine.RectTransform>();
            this.bubbleShadowWidth = this.transform.Find("Bg/Center/UnlockAndRewardNode/bubble/#bubbleShadow/bubbleShadowWidth").GetComponent<UnityEngine.UI.Image>();
            this.bubbleWidth_Image = this.transform.Find("Bg/Center/UnlockAndRewardNode/bubble/bubbleWidth").GetComponent<UnityEngine.UI.Image>();
            this.bubbleWidth_ContentSizeFitter = this.transform.Find("Bg/Center/UnlockAndRewardNode/bubble/bubbleWidth").GetComponent<UnityEngine.UI.ContentSizeFitter>();
            this.bubbleWidth_HorizontalLayoutGroup = this.transform.Find("Bg/Center/UnlockAndRewardNode/bubble/bubbleWidth").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
            this.bubbleTxt_MyText = this.transform.Find("Bg/Center/UnlockAndRewardNode/bubble/bubbleWidth/bubbleTxt").GetComponent<MyText>();
            this.bubbleTxt_ContentSizeFitter = this.transform.Find("Bg/Center/UnlockAndRewardNode/bubble/bubbleWidth/bubbleTxt").GetComponent<UnityEngine.UI.ContentSizeFitter>();
            this.bubbleMaskBtn = this.transform.Find("Bg/Center/UnlockAndRewardNode/bubble/bubbleMaskBtn").GetComponent<ButtonPress>();
            // The same GoNext node is looked up four times, once for each component type.
            this.GoNext_Button = this.transform.Find("Bg/Center/GoNext").GetComponent<UnityEngine.UI.Button>();
            this.GoNext_CostButton = this.transform.Find("Bg/Center/GoNext").GetComponent<CostButton>();
            this.GoNext_ButtonScaleAnim = this.transform.Find("Bg/Center/GoNext").GetComponent<Dortario.Game.ButtonScaleAnim>();
            this.GoNext_LayoutElement = this.transform.Find("Bg/Center/GoNext").GetComponent<UnityEngine.UI.LayoutElement>();
            this.Cost = this.transform.Find("Bg/Center/GoNext/#/Cost").GetComponent<MyText>();
            this.RedDot = this.transform.Find("Bg/Center/GoNext/RedDot").GetComponent<RedDoter>();
            this.finger = this.transform.Find("Bg/Center/GoNext/finger").GetComponent<UnityEngine.UI.Image>();
            this.Tip = this.transform.Find("Bg/Tip").GetComponent<MyText>();
        }
    }
}
