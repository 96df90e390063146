/*
 * An empty MonoEventBinder subclass that adds no members.
 */
using UnityEngine;
using Dortario.Framework;

public class TurntableEventCenter : MonoEventBinder
{

}
