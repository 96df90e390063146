/*
 * Caches the Image on the child named "Star" when the object awakes.
 */
using UnityEngine;
using UnityEngine.UI;


///<summary>
///UIStarsItem 
///</sunmary>
public class uiUIStarsItem : MonoBehaviour
{
	public Image Star;

	private void Awake()
	{
		Star = transform.Find("Star").GetComponent<Image>();
	}
}
