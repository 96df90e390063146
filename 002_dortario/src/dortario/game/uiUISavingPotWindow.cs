/*
 * View binding for the saving-pot window. Awake looks up each child by path under this transform
 * and stores its component in a public field for window code to read. The lookups need the exact
 * hierarchy: a missing path makes Transform.Find return null, and the GetComponent call then
 * throws. Values set on these fields in the Inspector are overwritten here.
 */
namespace Dortario.Game
{
    using OPS.Obfuscator.Attribute;
    using UnityEngine;
    using UnityEngine.UI;
    using Spine.Unity;
    
    
    // Generate UI Script
    [MemberNotRename]
    public class uiUISavingPotWindow: MonoBehaviour
    {
        // UI Resources
        public Button TipBtn;
        public Button CloseBtn;
        public SkeletonGraphic Anim;
        public Button AnimBtn;
        public MyText BubbleDiamondCount;
        public Slider ProgressBar;
        public MyText AccumulateCount;
        public MyText DiamondMaxCount;
        public MyText CountDown;
        public Image PurchaseBtn_Image;
        public PurchaseButton PurchaseBtn_PurchaseButton;
        public MyText Price;
        
        void Awake()
        {
            TipBtn = this.transform.Find("TipBtn").GetComponent<Button>();
            CloseBtn = this.transform.Find("CloseBtn").GetComponent<Button>();
            // The Spine skeleton graphic sits on Anim, and AnimBtn is a Button nested under it.
            Anim = this.transform.Find("Anim").GetComponent<Spine.Unity.SkeletonGraphic>();
            AnimBtn = this.transform.Find("Anim/AnimBtn").GetComponent<Button>();
            BubbleDiamondCount = this.transform.Find("#Bubble/BubbleDiamondCount").GetComponent<MyText>();
            ProgressBar = this.transform.Find("ProgressBar").GetComponent<Slider>();
            AccumulateCount = this.transform.Find("ProgressBar/AccumulateCount").GetComponent<MyText>();
            DiamondMaxCount = this.transform.Find("ProgressBar/DiamondMaxCount").GetComponent<MyText>();
            CountDown = this.transform.Find("CountDown").GetComponent<MyText>();
            // PurchaseBtn is looked up twice to take two components from the same object, its
            // Image and its PurchaseButton.
            PurchaseBtn_Image = this.transform.Find("PurchaseBtn").GetComponent<Image>();
            PurchaseBtn_PurchaseButton = this.transform.Find("PurchaseBtn").GetComponent<PurchaseButton>();
            Price = this.transform.Find("PurchaseBtn/Price").GetComponent<MyText>();
        }
    }
}
