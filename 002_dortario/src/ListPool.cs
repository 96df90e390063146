/*
 * Keeps one static pool of List<T> for each element type, handing lists out with Get and taking
 * them back with Release. The pool is built with an action that clears a list.
 */
using System.Collections.Generic;

public static class ListPool<T>{

	// Object pool to avoid allocations.
	private static readonly Dortario.Framework.QuickObjectPool<List<T>> s_Pool = new Dortario.Framework.QuickObjectPool<List<T>>(null, l => l.Clear());

	public static List<T> Get()
	{
		return s_Pool.Get();
	}

	public static void Release(List<T> toRelease)
	{
		s_Pool.Release(toRelease);
	}
}
