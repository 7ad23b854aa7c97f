/*
 * Base for the shop pages. It injects dependencies and collects child placeholders in Awake, or
 * lazily in LoadProducts if that runs first. LoadProducts builds tiles and then calls OnEnable,
 * which runs UpdatePage.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class PremiumScreenPage : MonoBehaviour
{
    [Inject]
    protected EVTELIX.Settings Settings;
    [Inject]
    protected ProductTileLoader TileLoader;

    /// <summary>
    /// Ordered as GetComponentsInChildren returns them; subclasses address slots by index.
    /// </summary>
    protected ProductTilePlaceholder[] Placeholders;

    protected virtual void Awake()
    {
        Init();
    }

    protected abstract List<InAppProductInfo> LoadTiles();

    public abstract void UpdatePage();

    protected virtual void OnEnable()
    {
        UpdatePage();
    }

    public void LoadProducts()
    {
        // Placeholders still null means Awake hasn't run, so injection and placeholder lookup
        // happen here before any tile is built.
        if (Placeholders == null)
            Init();

        LoadTiles();

        OnEnable();
    }

    private void Init()
    {
        DependencyInjector.Inject(this);
        Placeholders = GetComponentsInChildren<ProductTilePlaceholder>();
    }
}
