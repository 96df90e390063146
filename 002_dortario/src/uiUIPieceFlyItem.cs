/*
 * Binds no fields. UIPieceFlyItem reaches its icon directly as child 0.
 */
using UnityEngine;
public class uiUIPieceFlyItem : MonoBehaviour
{

private void Awake()
{

}

}
