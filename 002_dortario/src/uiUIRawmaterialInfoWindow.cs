/*
 * Holds the raw material window's widgets. Awake looks up each field under a fixed child path of
 * this object so the window script can use them. If a path is missing, Find returns null and the
 * following GetComponent call throws.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class uiUIRawmaterialInfoWindow : MonoBehaviour {
 public UnityEngine.UI.Text RawmaterialName;
 public UnityEngine.UI.Button Close;
 public UnityEngine.UI.Image RawmaterialIcon;
 public UnityEngine.UI.Text Num;
 public UnityEngine.UI.Text RawmaterialDesc;
 public UnityEngine.UI.Button GoWarehouse;
 /// <summary>
 /// Each "#" segment is matched as a literal child name by Transform.Find.
 /// </summary>
 private void Awake() {
  RawmaterialName = transform.Find("#/#/RawmaterialName").GetComponent<UnityEngine.UI.Text>();
  Close = transform.Find("#/#/Close").GetComponent<UnityEngine.UI.Button>();
  RawmaterialIcon = transform.Find("#/#/#/RawmaterialIcon").GetComponent<UnityEngine.UI.Image>();
  Num = transform.Find("#/#/Num").GetComponent<UnityEngine.UI.Text>();
  RawmaterialDesc = transform.Find("#/#/RawmaterialDesc").GetComponent<UnityEngine.UI.Text>();
  GoWarehouse = transform.Find("#/#/GoWarehouse").GetComponent<UnityEngine.UI.Button>();
 }
}
