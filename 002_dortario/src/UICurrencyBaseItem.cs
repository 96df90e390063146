/*
 * Contract for currency display elements: their currency slot, value refresh and animation target.
 */
using Dortario.Framework;
using UnityEngine;

public abstract class UICurrencyBaseItem: UIElement
{
	public abstract CurrencyUIEnum CurrencyUI { get; }
	public abstract void UpdateValue();
	public abstract void SetAnimTarget();
}
