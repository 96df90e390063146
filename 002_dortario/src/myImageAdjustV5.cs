using UnityEngine;

/// <summary>
/// Adjusts an image's size to its sprite, set up in the prefab.
/// </summary>
public class myImageAdjustV5 : MonoBehaviour
{
}
