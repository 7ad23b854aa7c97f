namespace EVTELIX.Network.Thrift.Model
{
    public enum RaceTrack
    {
        /// <summary>
        /// Starts at 2, so 0 and 1 name no track; the rest count up to New_YorkNight at 16.
        /// </summary>
        Dragstrip = 2,
        HighWay,
        Bridge,
        Dragstrip_Night,
        Xmas,
        SaltLake,
        DockDay,
        AmsterdamNight,
        AmsterdamDay,
        DragStripV2Night,
        DragStripV2Day,
        SaltLakeV2Night,
        SaltLakeV2Day,
        DockNight,
        New_YorkNight,
    }
}
