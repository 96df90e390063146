/*
 * Declares an empty class with no members or behavior.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class PathSprite
{
}
