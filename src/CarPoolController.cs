/*
 * Hands out a limited set of reusable views to placeholder rects that currently overlap a
 * viewport, and takes views back from placeholders that have left it. The caller registers
 * placeholders with their data in SpawnedPlaceholders and fills Available with views. Each Update
 * compares every placeholder's world bounds with the viewport's, frees the views of hidden
 * placeholders first, and then gives free views to newly visible ones. It reports both changes in
 * a PoolUpdateResult.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain mutable pair, used here only through the triple below for released views.
/// </summary>
public struct Tuple<T1, T2>
{
	public T1 Item1;
	public T2 Item2;

	public Tuple(T1 i1, T2 i2)
	{
		this.Item1 = i1;
		this.Item2 = i2;
	}
}

public struct Tuple<T1, T2, T3>
{
	public T1 Item1;
	public T2 Item2;
	public T3 Item3;

	public Tuple(T1 i1, T2 i2, T3 i3)
	{
		this.Item1 = i1;
		this.Item2 = i2;
		this.Item3 = i3;
	}
}

public class CanvasPool<TView, TData>
{
	public readonly Stack<TView> Available = new Stack<TView>();
	public readonly Dictionary<RectTransform, TView> InUse = new Dictionary<RectTransform, TView>();
	public readonly Dictionary<RectTransform, TData> SpawnedPlaceholders = new Dictionary<RectTransform, TData>();

	/// <summary>
	/// One result object is reused across Update calls, so a caller must read it before calling
	/// Update again. ClearSpawned instead returns a new object.
	/// </summary>
	private readonly PoolUpdateResult updResult = new PoolUpdateResult();
	/// <summary>
	/// Scratch lists filled during the scan and cleared at the end of Update. The dictionary is not
	/// changed while it is being enumerated.
	/// </summary>
	private readonly List<KeyValuePair<RectTransform, TData>> updReturnRequest = new List<KeyValuePair<RectTransform, TData>>();
	private readonly List<KeyValuePair<RectTransform, TData>> updReleaseRequest = new List<KeyValuePair<RectTransform, TData>>();

	public PoolUpdateResult ClearSpawned()
	{
		// Every in-use view goes back to the stack. Placeholders are dropped too, so they must be
		// registered again before the next Update can show anything.
		var result = new PoolUpdateResult();
		foreach (var inUse in InUse)
		{
			result.ReturnedToPool.Add(inUse.Value);
			Available.Push(inUse.Value);
		}
		InUse.Clear();
		SpawnedPlaceholders.Clear();
		return result;
	}

	public PoolUpdateResult Update(RectTransform viewPort)
	{
		var viewBounds = viewPort.GetWorldBounds();

		foreach (var placeholder in SpawnedPlaceholders)
		{
			var rect = placeholder.Key;
			// A destroyed or null rect counts as not visible.
			var should = rect != null && viewBounds.Intersects(rect.GetWorldBounds());
			if (should && !InUse.ContainsKey(rect))
			{
				// This count is taken before this pass's returns are pushed. A placeholder that
				// becomes visible while the stack is empty waits for a later Update.
				if(Available.Count == 0)
					continue;
				updReleaseRequest.Add(new KeyValuePair<RectTransform, TData>(rect, placeholder.Value));
			}
			if (!should && InUse.ContainsKey(rect))
			{
				updReturnRequest.Add(new KeyValuePair<RectTransform, TData>(rect, placeholder.Value));
			}
		}

		updResult.ReleasedLive.Clear();
		updResult.ReturnedToPool.Clear();
		// Returns run before releases, so a view freed in this pass can go straight to a newly
		// visible placeholder.
		foreach (var toReturn in updReturnRequest)
		{
			var view = InUse[toReturn.Key];
			Available.Push(view);
			InUse.Remove(toReturn.Key);
			updResult.ReturnedToPool.Add(view);
		}
		foreach (var toRelease in updReleaseRequest)
		{
			// Requests left over when the stack runs out are dropped. The next Update sees those
			// placeholders again.
			if (Available.Count == 0)
				break;
			var view = Available.Pop();
			InUse[toRelease.Key] = view;
			updResult.ReleasedLive.Add(new Tuple<RectTransform, TView, TData>(toRelease.Key, view, toRelease.Value));
			// A view returned and handed out again in the same pass is reported only in
			// ReleasedLive. For example, view V leaves rect A and goes to rect B: V appears once,
			// as (B, V, data).
			updResult.ReturnedToPool.Remove(view);
		}
		updReleaseRequest.Clear();
		updReturnRequest.Clear();
		return updResult;
	}

	public class PoolUpdateResult
	{
		public readonly HashSet<TView> ReturnedToPool;
		public readonly List<Tuple<RectTransform, TView, TData>> ReleasedLive;

		public PoolUpdateResult()
		{
			ReturnedToPool = new HashSet<TView>();
			ReleasedLive = new List<Tuple<RectTransform, TView, TData>>();
		}
	}
}
