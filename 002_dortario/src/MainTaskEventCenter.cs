/*
 * Event binder for main tasks, which declares no members of its own.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class MainTaskEventCenter : MonoEventBinder
{
}
