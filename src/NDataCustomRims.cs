/*
 * Bindable view data for one custom rim option: id, asset name, display name and selected,
 * installed and new flags. Each value lives in a readonly EZData property object, and the plain
 * accessor reads and writes through it, so bindings holding the property object and code using the
 * accessor share one value.
 */
using EZData;
using UnityEngine;

public class NDataCustomRims : Context
{
    #region SelectedProperty

    /// <summary>
    /// Starts false; only code outside the constructor can mark the rim as selected.
    /// </summary>
    private readonly Property<bool> privateSelectedProperty = new Property<bool>(false);

    public Property<bool> SelectedProperty
    {
        get
        {
            return this.privateSelectedProperty;
        }
    }

    public bool Selected
    {
        get
        {
            return this.SelectedProperty.GetValue();
        }

        set
        {
            this.SelectedProperty.SetValue(value);
        }
    }

    #endregion

    #region InstalledProperty

    /// <summary>
    /// Starts false, so a new option reads as not installed until set.
    /// </summary>
    private readonly Property<bool> privateInstalledProperty = new Property<bool>(false);

    public Property<bool> InstalledProperty
    {
        get
        {
            return this.privateInstalledProperty;
        }
    }

    public bool Installed
    {
        get
        {
            return this.InstalledProperty.GetValue();
        }

        set
        {
            this.InstalledProperty.SetValue(value);
        }
    }

    #endregion

    #region CustomRimsIdProperty

    /// <summary>
    /// IntProperty is created with no initial value; the constructor sets the id right after.
    /// </summary>
    private readonly IntProperty privateCustomRimsIdProperty = new IntProperty();

    public IntProperty CustomRimsIdProperty
    {
        get
        {
            return this.privateCustomRimsIdProperty;
        }
    }

    public int CustomRimsId
    {
        get
        {
            return this.CustomRimsIdProperty.GetValue();
        }

        set
        {
            this.CustomRimsIdProperty.SetValue(value);
        }
    }

    #endregion
    #region RimsAssetNameProperty

    /// <summary>
    /// Starts empty rather than null, so a binding reading it before assignment gets an empty
    /// string.
    /// </summary>
    private readonly Property<string> privateRimsAssetNameProperty = new Property<string>(string.Empty);

    public Property<string> RimsAssetNameProperty
    {
        get
        {
            return this.privateRimsAssetNameProperty;
        }
    }

    public string RimsAssetName
    {
        get
        {
            return this.RimsAssetNameProperty.GetValue();
        }

        set
        {
            this.RimsAssetNameProperty.SetValue(value);
        }
    }

        #endregion

    #region NewRimProperty

    /// <summary>
    /// Starts false; a rim is not marked new unless set.
    /// </summary>
    private readonly Property<bool> privateNewRimProperty = new Property<bool>(false);

    public Property<bool> NewRimProperty
    {
        get
        {
            return this.privateNewRimProperty;
        }
    }

    public bool NewRim
    {
        get
        {
            return this.NewRimProperty.GetValue();
        }

        set
        {
            this.NewRimProperty.SetValue(value);
        }
    }

    #endregion

    #region RimsNameProperty

    /// <summary>
    /// Same empty default as the asset name.
    /// </summary>
    private readonly Property<string> privateRimsNameProperty = new Property<string>(string.Empty);

    public Property<string> RimsNameProperty
    {
        get
        {
            return this.privateRimsNameProperty;
        }
    }

    public string RimsName
    {
        get
        {
            return this.RimsNameProperty.GetValue();
        }

        set
        {
            this.RimsNameProperty.SetValue(value);
        }
    }

    #endregion

    /// <summary>
    /// Sets only the id and the two names; the three flags keep their false defaults, so new
    /// NDataCustomRims(3, assetName, name) is unselected, not installed and not new.
    /// </summary>
    public NDataCustomRims(int id, string rimsAssetName, string rimsName)
    {
        this.CustomRimsId = id;
        this.RimsAssetName = rimsAssetName;
        this.RimsName = rimsName;
    }
}
