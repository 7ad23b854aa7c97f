/*
 * Reads the current car-series set from the profile, returns stages by index and builds their
 * restrictions from settings. CurrentSet is looked up again on every access.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class CarSeriesManager
{
    [Inject]
    private Settings settings;

    public CarSeriesSet CurrentSet 
    {
        get
        {
            var data = settings.Profile.CarSeriesData;
            return data.CarSeriesSets.Sets[data.CurrentSet];
        }
    }

    public CarSeries GetStageByIndex(int index)
    {
        // An out-of-range index returns null. For example, with 3 stages, index 3 gives null.
        if (index < 0 || index >= CurrentSet.Series.Count)
        {
            return null;
        }
        return CurrentSet.Series[index];
    }

    public EventRestrictions GetStageRestriction(int stageIndex)
    {
        if (stageIndex < 0 || stageIndex >= CurrentSet.Series.Count)
        {
            return null;
        }

        var stage = GetStageByIndex(stageIndex);
        // A stage whose restrictions field is not set returns null rather than an empty
        // restriction object.
        if(stage == null || !stage.__isset.restrictions)
        {
            return null;
        }
        var restriction = new EventRestrictions();
        restriction.FillRestrictions(new System.Collections.Generic.List<RestrictionErrorCode>(0), stage.Restrictions, this.settings);
        return restriction;
    }

    /// <summary>
    /// Unlike the index overload, this one does not check whether restrictions is set before
    /// filling.
    /// </summary>
    public EventRestrictions GetStageRestriction(CarSeries stage)
    {
        if (stage == null)
            return null;

        var restriction = new EventRestrictions();
        restriction.FillRestrictions(new System.Collections.Generic.List<RestrictionErrorCode>(0), stage.Restrictions, this.settings);
        return restriction;
    }
}
