/*
 * Resolves the arena pack card's buttons, texts and reward layout by path in Awake. Two of the
 * paths, #/ValueRatio and UIStorePropGroupItem#, use '#' as part of node names and must match the
 * prefab exactly.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    public class uiUIStoreArenaPackItem : MonoBehaviour
    {
        public ButtonPress Bg;
        public ButtonPress DetailBtn;
        public MyText ValueRatio;
        public HorizontalLayoutGroup UIStorePropGroupItem;
        public ButtonPress Btn;
        public MyText Price;
        private void Awake()
        {
            Bg = transform.Find("Bg").GetComponent<ButtonPress>();
            DetailBtn = transform.Find("#Title/DetailBtn").GetComponent<ButtonPress>();
            ValueRatio = transform.Find("#/ValueRatio").GetComponent<MyText>();
            // The reward group logic is woken on this layout's gameObject.
            UIStorePropGroupItem = transform.Find("UIStorePropGroupItem#").GetComponent<HorizontalLayoutGroup>();
            Btn = transform.Find("Btn").GetComponent<ButtonPress>();
            Price = transform.Find("Btn/Price").GetComponent<MyText>();
        }
    }
}
