using Dortario.Framework;
using System.Collections.Generic;

/// <summary>
/// One pool per key/value type pair. Dictionaries are cleared on release, so Get hands back an
/// empty one. Do not use a dictionary after releasing it.
/// </summary>
public static class DictionaryPool<TKey, TValue>
{
	/// <summary>
	/// Dictionary pool.
	/// </summary>
	private static readonly QuickObjectPool<Dictionary<TKey, TValue>> s_Pool = new QuickObjectPool<Dictionary<TKey, TValue>>(null, l => l.Clear());

	/// <summary>
	/// Get a new Dictionary.
	/// </summary>
	public static Dictionary<TKey, TValue> Get()
	{
		return s_Pool.Get();
	}

	/// <summary>
	/// Release the Dictionary.
	/// </summary>
	public static void Release(Dictionary<TKey, TValue> toRelease)
	{
		s_Pool.Release(toRelease);
	}
}
