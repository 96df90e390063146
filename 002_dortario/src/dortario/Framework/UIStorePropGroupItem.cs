/*
 * Keeps a growing pool of UIStorePropItem children, one per reward id, showing as many as the
 * arrays ask for and hiding the rest.
 */
using System.Collections.Generic;
using ET;
using UnityEngine;

namespace Dortario.Framework
{
    public partial class UIStorePropGroupItem : UIElement
    {
        [UIViewBinding]
        uiUIStorePropGroupItem ui;

        List<UIStorePropItem> propItems = new ();
        protected override async ETTask OnAwake()
        {

        }

        protected override void OnDestroy()
        {
            propItems.ForEach(d => d.Destroy());
            propItems.Clear();
        }

        /// <summary>
        /// propsCount is read at the same index as propsId, so it must be at least as long. E.g. 3
        /// ids with 5 pooled items show items 0 to 2 and hide 3 and 4.
        /// </summary>
        public async ETTask RefreshUI(int[] propsId, double[] propsCount, string colorStr, float size)
        {
            for (int i = 0;i < propsId.Length; i++)
            {
                if (i >= propItems.Count) {
                    // If the group is inactive when a new item is needed, the method returns
                    // before creating it, leaving later ids undrawn and the layout not rebuilt.
                    if (!this.gameObject.activeInHierarchy) { return; }
                    var uires = await GameEntity.UICtrl.CreateElement<UIStorePropItem>(ui.transform, "Assets/ResBundles/Prefabs/UI/Store/UIStorePropItem.prefab");
                    propItems.Add(uires);
                }
                propItems[i].SetActivatedState(true);
                propItems[i].RefreshUI(propsId[i], propsCount[i], colorStr, size);
            }
            if (propsId.Length < propItems.Count) {
                for (int i = propsId.Length; i < propItems.Count; i++)
                {
                    propItems[i].SetActivatedState(false);
                }
            }

            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(ui.transform as RectTransform);
        }
    }
}
