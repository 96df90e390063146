/*
 * Binds the diamond window's title, close button and video button from paths under '#Bg' in Awake;
 * each path must exist.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIDiamondNotEnoughWindow:MonoBehaviour
{
 public MyText Title;
public Button CloseBtn;
public VideoButton WatchAdBtn;
 void Awake(){
 this.Title = ( transform.Find("#Bg/Title") ).GetComponent<MyText>();
this.CloseBtn = ( transform.Find("#Bg/CloseBtn") ).GetComponent<Button>();
this.WatchAdBtn = ( transform.Find("#Bg/WatchAdBtn") ).GetComponent<VideoButton>();
 }
}
