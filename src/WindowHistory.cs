/*
 * Static stack of screen types kept for back navigation. Push skips a type that equals the current
 * top, so the same screen is never stacked twice in a row.
 */
using System;
using System.Collections.Generic;

public static class WindowHistory
{
	private static readonly Stack<Type> history = new Stack<Type>();

	public static void ClearHistoryOnlyForTests()
	{
		history.Clear();
	}

	public static Type PopFromHistory(int depth = 1)
	{
		// With depth 3, two entries are discarded and the third is returned. Depth 1 pops one
		// entry, and an emptied stack returns null.
		while (--depth > 0 && history.Count > 0)
		{
			history.Pop();
		}
		return (history.Count <= 0) ? null : history.Pop();
	}

	public static Type Pop()
	{
		return (history.Count <= 0) ? null : history.Pop();
	}

	public static Type Peek()
	{
		// Unlike Pop, this throws on an empty stack.
		return history.Peek();
	}

	public static bool PeekEquals(Type equalsToType)
	{
		return history.Peek() == equalsToType;
	}

	public static void Push(Type screenType)
	{
		if (history.Count == 0 || !PeekEquals(screenType))
		{
			history.Push(screenType);
		}
	}
}
