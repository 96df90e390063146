/*
 * Finds the ScrollArea child in Awake and keeps its ScrollRect for the pack list.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class uiUIBirthdayOnePack: MonoBehaviour{
public	ScrollRect	ScrollArea	;
private void Awake(){ScrollArea = transform.Find("ScrollArea").GetComponent<ScrollRect>(); 
}
}
