/*
 * Empty widget holder whose Awake binds nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class uiUIRepetitionOnSaleProductGroupItem : MonoBehaviour {
 private void Awake() {
 }
}
