/*
 * Binding with no fields; UIImgFlyItem reads the ParticleImage from its GameObject.
 */
using UnityEngine;
using AssetKits.ParticleImage;
public class uiUIImgFlyItem : MonoBehaviour {

	private void Awake(){
	}
}
