using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unloads unused assets and collects garbage once per frame at most; every callback asked for
/// meanwhile runs after that pass.
/// </summary>
public class MemoryCleaner : MonoBehaviour
{
    private readonly List<Action> callbacks = new List<Action>();
    private bool cleaning;

    public void CleanMemory(Action onDone = null)
    {
        if (onDone != null)
        {
            callbacks.Add(onDone);
        }
        if (!cleaning)
        {
            cleaning = true;
            StartCoroutine(Clean());
        }
    }

    private IEnumerator Clean()
    {
        yield return null;
        yield return Resources.UnloadUnusedAssets();
        GC.Collect();
        cleaning = false;
        var done = new List<Action>(callbacks);
        callbacks.Clear();
        foreach (var callback in done)
        {
            callback.Fire();
        }
    }
}
