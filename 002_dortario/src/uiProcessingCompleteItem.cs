/*
 * Finds the vertical layout group on the child named Group on Awake and exposes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiProcessingCompleteItem : MonoBehaviour
{  
    public VerticalLayoutGroup Group;
    
    private void Awake()
    {
        Group = transform.Find("Group").GetComponent<VerticalLayoutGroup>();
    }
}   
