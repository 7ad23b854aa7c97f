/// <summary>
/// Event tile whose content comes from the event's view model; the model is prepared with the
/// server first when ShouldPrepareEventModel asks for it, with the tile shown loading meanwhile.
/// </summary>
public abstract class EventModelTile : EventTile
{
    protected GameEventModel GameEventModel { get; set; }

    protected abstract bool ShouldPrepareEventModel { get; }

    public override void UpdateTile()
    {
        if (this.IsNull())
        {
            return;
        }

        DependencyInjector.Inject(this);

        GameEvent = Settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType);
        GameEventModel = GameEventManager.GameEventsList.GetGameEventData(EventType);

        if (GameEventModel == null || GameEventModel.IsLocked)
        {
            InitLocked();
            return;
        }

        if (ShouldPrepareEventModel)
        {
            InitLoading();
            GameEventManager.PrepareGameEvent(GameEventModel, UpdateTileWithModel);
        }
        else
        {
            UpdateTileWithModel();
        }
    }

    protected virtual void UpdateTileWithModel()
    {
        // The tile may already be destroyed when the prepare answer arrives.
        if (this.IsNull())
        {
            return;
        }

        if (GameEventModel == null || GameEventModel.IsLocked)
        {
            InitLocked();
        }
        else
        {
            InitActive();
        }
    }
}
