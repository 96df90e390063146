/*
 * Caches the page's ScrollRect and the PackGroup layout inside its viewport when the object wakes.
 * The page scrolls by moving PackGroup's anchored Y and treats each child of PackGroup as one
 * card.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.UI;
    
public class uiUIStoreSpecialPackPageItem : MonoBehaviour
{
    public ScrollRect ScrollView;
    public VerticalLayoutGroup PackGroup;
    
        
        
    private void Awake()
    {
        this.ScrollView = this.OnGetScrollView();
        this.PackGroup = this.OnGetPackGroup();
    }
            
    private Transform GetScrollView()
    {
        return this.transform.Find("ScrollView");
    }
            
    private ScrollRect OnGetScrollView()
    {
        Transform trans = this.GetScrollView();
        return trans.GetComponent<ScrollRect>();
    }     
    private Transform GetPackGroup()
    {
        // The page also finds the coach group by a path under this same PackGroup.
        return this.transform.Find("ScrollView/#Viewport/PackGroup");
    }
            
    private VerticalLayoutGroup OnGetPackGroup()
    {
        Transform trans = this.GetPackGroup();
        return trans.GetComponent<VerticalLayoutGroup>();
    }    
}
