/*
 * Binds the supervisor page's scroll view, its content layout and the child object that hosts the
 * supervisor store, all by fixed paths in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIStoreSupervisorPageItem: MonoBehaviour
{
    public ScrollRect ScrollView;
    public VerticalLayoutGroup Content;
    public LayoutElement UISupervisorStore;
    private void Awake()
    {
        this.ScrollView = this.transform.Find("ScrollView").GetComponent<ScrollRect>();
        this.Content = this.transform.Find("ScrollView/#Viewport/Content").GetComponent<VerticalLayoutGroup>();
        // The trailing "#" is part of the node name and must match the hierarchy exactly.
        this.UISupervisorStore = this.transform.Find("ScrollView/#Viewport/Content/UISupervisorStore#").GetComponent<LayoutElement>();
    }
}
