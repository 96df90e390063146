/*
 * Shows one or more coach rewards using cards already placed in the prefab. OnAwake binds one
 * large card plus every child of the two row groups, added to coachItems in row order. For a
 * single id, InitView shows the large card alone. For more ids it hides that card, fills row slots
 * in order, hides unused slots, and shows the second row only when the ids outnumber the first
 * row's slots.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;
using ET;


[UIWindowConfigBinding(170)]
public class UICoachRewardWindow : UIWindow
{
    [UIViewBinding]
    private uiUICoachRewardWindow ui;

    private List<UICoachRewardItem> coachItems = new List<UICoachRewardItem>();
    /// <summary>
    /// Bound to the existing large-card object in InitCoachItem rather than loaded from a prefab.
    /// </summary>
    private UICoachRewardItem bigCoachItem = new UICoachRewardItem();

    protected override async ETTask OnAwake()
    {
        ui.BtnSure.AddListener(ToCloseWindow);

        // InitView indexes coachItems, so this binding has to finish first.
        await InitCoachItem();
    }

    protected override void OnDestroy()
    {
        coachItems.ForEach(item => item.Destroy());
        coachItems.Clear();
        bigCoachItem.Destroy();
    }

    private async ETTask InitCoachItem()
    {
        await bigCoachItem.Awake(ui.UICoachRewardItem.gameObject, this);
        // Group0 children are added before Group1's, so slot index i covers the first row before
        // the second.
        foreach (Transform item in ui.Group0.transform)
        {
            UICoachRewardItem coachItem = new UICoachRewardItem();
            await coachItem.Awake(item.gameObject, this);
            coachItems.Add(coachItem);
        }

        foreach (Transform item in ui.Group1.transform)
        {
            UICoachRewardItem coachItem = new UICoachRewardItem();
            await coachItem.Awake(item.gameObject, this);
            coachItems.Add(coachItem);
        }
    }

    public void InitView(int[] coachIds)
    {
        // An empty array takes the else branch and hides every slot; a null array throws.
        if (coachIds.Length == 1)
        {
            ui.ReawrdParent.SetActive(false);
            bigCoachItem.SetActivatedState(true);
            bigCoachItem.InitView(coachIds[0]);
        }
        else
        {
            ui.ReawrdParent.SetActive(true);
            bigCoachItem.SetActivatedState(false);
            ui.Group0.SetActive(true);
            // The second row is shown only when the ids exceed the first row's slot count.
            ui.Group1.SetActive(coachIds.Length > ui.Group0.transform.childCount);
            // Assumes no more ids than slots in both rows; slots beyond the ids are hidden.
            for (int i = 0; i < coachItems.Count; i++)
            {
                // Example: if Group0 has 3 slots and 4 ids arrive, slots 0 to 3 are filled, the
                // rest are hidden, and Group1 shows because 4 > 3.
                bool used = i < coachIds.Length;
                coachItems[i].SetActivatedState(used);
                if (used)
                {
                    coachItems[i].InitView(coachIds[i]);
                }
            }
        }


    }




}
