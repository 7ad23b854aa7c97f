/*
 * Shows one selectable variant of a team booster in a list. Init stores the TeamBonus, fills the
 * label with the shared bonus text and clears the selection mark. Selected only mirrors whether
 * the selection root object is active.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class TeamBoosterVariantsItemSubcontroller : MonoBehaviour
{
    #region SERIALIZE FIELDS

    [SerializeField]
    private GameObject selectionRoot;
    
    [SerializeField]
    private UILabel descriptionLabel;

    #endregion

    #region FIELDS

    public TeamBonus BoosterVariant { get; private set; }

    #endregion

    #region PUBLIC PROPERTIES

    public bool Selected
    {
        get
        {
            return this.selectionRoot.activeSelf;
        }
        set
        {
            this.selectionRoot.SetActive(value);
        }
    }

    #endregion

    #region PUBLIC FUNCTIONS

    public void Init(TeamBonus boosterVariant)
    {
        this.BoosterVariant = boosterVariant;

        RefreshView();
    }
    
    #endregion

    #region VIEW FUNCTIONS

    private void RefreshView()
    {
        // GetBonusText returns an empty string for an inactive bonus, so the label stays blank
        // unless the variant is marked Active.
        this.descriptionLabel.text = TeamBoostersItemSubcontroller.GetBonusText(this.BoosterVariant);
        
        this.selectionRoot.SetActive(false);
    }

    #endregion
}
