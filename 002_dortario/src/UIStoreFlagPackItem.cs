/*
 * Shows the flag pack store entry. When the sub-page is switched off in store config, the entry
 * hides itself and does nothing else. Otherwise it shows the local price and fills one icon and
 * count cell per configured reward, cloning the first cell of the prop group when there are too
 * few. Each cell is wired to open a prop info bubble. The main button starts the purchase through
 * the store.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class UIStoreFlagPackItem : UIElement
{
    [UIViewBindingAttribute]
    private uiUIStoreFlagPackItem ui;

    protected override async ETTask OnAwake()
    {
        this.ui.Btn.AddListener(this.OnBtnClick);
    }

    protected override void OnDestroy()
    {

    }

    public void RefreshUI()
    {
        bool isShow = StoreCfgHelper.IsStoreSubPageShow(StoreSubPageEnum.FlagPack);
        this.ui.gameObject.SetActive(isShow);

        if (!isShow) return;

        Data_StoreCombination_Flag data = StoreCfgHelper.GetProductCfg<Data_StoreCombination_Flag>(StoreProductEnum.ws_flagpack);

        this.ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_flagpack));

        ///UI propIcon
        int diffCount = data.RewardsId.Length - this.ui.PropGroup.transform.childCount;
        // Child 0 is the template, so the group needs at least one child. For example, 5 rewards
        // and 3 children give a diffCount of 2 clones. A zero or negative diffCount creates
        // nothing, and the surplus cells are handled by the loop below.
        GameObject tmpObj = this.ui.PropGroup.transform.GetChild(0).gameObject;
        for (int i = 0; i < diffCount; i++)
        {
            UnityEngine.Object.Instantiate(tmpObj, this.ui.PropGroup.transform);
        }

        for (int i = 0; i < this.ui.PropGroup.transform.childCount; i++)
        {
            Transform child = this.ui.PropGroup.transform.GetChild(i);

            // Extra cells are deactivated rather than destroyed, so a later refresh with more
            // rewards can reuse them.
            child.gameObject.SetActive(i < data.RewardsId.Length);
            if (i < data.RewardsId.Length)
            {
                Button btn = child.GetComponent<Button>();

                Transform icon = child.Find("Icon");
                Text count = child.Find("Count").GetComponent<Text>();

                Image icon1 = icon.GetComponent<Image>();

                // Copying the id into a local inside the loop lets each click lambda capture its
                // own cell's prop id.
                int _propId = data.RewardsId[i];
                icon1.SetPropSprite(_propId);

                // RewardsCount is read with the same index as RewardsId, so it needs at least as
                // many entries.
                count.SetCurrencyCountText(data.RewardsCount[i]);

                // Clearing before adding stops repeated RefreshUI calls from stacking extra bubble
                // handlers on reused cells.
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() =>
                {
                    GameEntity.UICtrl.OpenWindow<UICommonPropInfoBubbleWindow>(win =>
                    {
                        win.InitView(_propId, btn.transform);
                    });
                });
            }
        }
    }

    private void OnBtnClick()
    {
        GameEntity.Store.Buy(StoreProductEnum.ws_flagpack);
    }
}
