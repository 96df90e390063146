/*
 * Caches the Node container in Awake by finding the child named Node. The coach group places one
 * card on each child of Node, so the child count fixes how many configs it accepts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;  
using UnityEngine.Events;
    
public class uiUIStoreSpecialPackItem_Coach : MonoBehaviour
{
    public RectTransform Node;
    
        
    private void Awake()
    {
        this.Node = this.OnGetNode();
    }
            
    private Transform GetNode()
    {
        return this.transform.Find("Node");
    }
            
    private RectTransform OnGetNode()
    {
        Transform trans = this.GetNode();
        return trans.GetComponent<RectTransform>();
    }         
}
