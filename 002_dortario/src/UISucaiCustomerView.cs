/*
 * Lets the user set a weight and an enabled flag for each customer ID, and publishes the enabled
 * pairs through SucaiData. The data lives in three static parallel lists, so it outlives any one
 * panel. Show binds one row per ID and uses the largest weight as every row's slider scale. It
 * then calls UpdateView, which pushes the values into the rows and rebuilds SucaiData. Row
 * callbacks, the all-toggle and the default button each edit the lists and then call UpdateView.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISucaiCustomerView : MonoBehaviour
{
    public static bool IsUseSucai = false;

    /// <summary>
    /// Rebuilt by UpdateSucaiData on every view update. The two lists pair by index and hold only
    /// the entries that are enabled.
    /// </summary>
    public static (List<int>, List<int>) SucaiData { get; private set; }
    /// <summary>
    /// CustomerIDs, Probilities and CustomerValids are parallel: index i in each describes the same
    /// customer, so all three must keep the same length.
    /// </summary>
    static List<int> CustomerIDs = new List<int>();
    static List<int> Probilities = new List<int>();
    static List<bool> CustomerValids = new List<bool>();
    public Button defaultBtn;
    public Button closeBtn;
    public ScrollRect scrollRect;
    public Toggle totalToggle;
    List<UISucaiItem> customerItems = new List<UISucaiItem>();
    /// <summary>
    /// Scene for which the defaults were last loaded. Starting at -1 makes the first Show load
    /// them.
    /// </summary>
    int terrainID = -1;


    private void Awake()
    {
        defaultBtn.onClick.AddListener(() =>
        {
            SetDefaultData();
            UpdateView();
        });

        closeBtn.onClick.AddListener(() =>
        {
            SetShow(false);
        });
        SetShow(false);
        totalToggle.onValueChanged.AddListener(TotalAll);
    }

    /// <summary>
    /// Worked example: IDs [5,7,9], valids [true,false,true] and weights [10,20,30] give
    /// ([5,9],[10,30]). New lists are built on each call, so a tuple read earlier is not changed
    /// afterwards.
    /// </summary>
    public static void UpdateSucaiData()
    {
        List<int> ids = new List<int>();
        List<int> privrties = new List<int>();
        for (int i = 0; i < CustomerValids.Count; i++)
        {
            if (CustomerValids[i])
            {
                ids.Add(CustomerIDs[i]);
                privrties.Add(Probilities[i]);
            }
        }
        SucaiData = (ids, privrties);
    }

    public void Show()
    {
        SetShow(true);
        // Defaults are reloaded only while IsUseSucai is false and the current scene differs from
        // the one loaded last time.
        if (IsUseSucai == false && GameEntity.DataCtrl.TerrainData.CurrentScene != terrainID)
        {
            terrainID = GameEntity.DataCtrl.TerrainData.CurrentScene;
            SetDefaultData();
        }
        // The largest weight, or 0 if the list is empty or no weight is positive. Each row
        // converts between weight and slider position with it.
        int maxVal = 0;
        foreach (var item in Probilities)
        {
            if (item > maxVal)
                maxVal = item;
        }
        customerItems.Clear();
        for (int i = 0; i < CustomerIDs.Count; i++)
        {
            Transform trans;
            // Rows beyond the existing children are cloned from child 0, so the content needs at
            // least one template child. Children past CustomerIDs.Count stay in place but are not
            // added to customerItems.
            if (i >= scrollRect.content.childCount)
            {
                trans = Instantiate(scrollRect.content.GetChild(0), scrollRect.content).transform;
            }
            else
            {
                trans = scrollRect.content.GetChild(i);
            }
            var item = trans.GetComponent<UISucaiItem>();
            item.SetData(CustomerIDs[i], maxVal, OnSlideChange, OnToggleChange);
            customerItems.Add(item);
        }
        UpdateView();
    }

    void SetDefaultData()
    {
    }

    void UpdateView()
    {
        for (int i = 0; i < customerItems.Count; i++)
        {
            // Matches rows to data by position, so it relies on Show having filled customerItems
            // in the same order as CustomerIDs.
            customerItems[i].InitView(Probilities[i], CustomerValids[i]);
        }
        UpdateSucaiData();
    }

    void OnSlideChange(int id, int val)
    {
        // FindIndex gives -1 for an unknown id, and the indexer then throws
        // ArgumentOutOfRangeException.
        int index = CustomerIDs.FindIndex(e => e == id);
        Probilities[index] = val;
        UpdateView();
    }

    void OnToggleChange(int id, bool enable)
    {
        int index = CustomerIDs.FindIndex(e => e == id);
        CustomerValids[index] = enable;
        UpdateView();
    }
    void TotalAll(bool b)
    {
        // Reads isOn instead of the argument; the two are equal when onValueChanged calls this.
        var b2 = totalToggle.isOn;
        for (int i = 0; i < CustomerValids.Count; i++)
        {
            CustomerValids[i] = b2;
        }
        UpdateView();
    }

    void SetShow(bool show)
    {
        // Hides by moving the panel to x = 2000 and shows at x = 0, so the object is not
        // deactivated to hide it.
        transform.SetLocalPositionX(show ? 0f : 2000f);
    }
}
