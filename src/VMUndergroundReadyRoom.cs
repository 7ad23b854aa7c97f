/*
 * Holds player statistics for a view model and keeps them out of serialization.
 */
using System;

public class VMUndergroundReadyRoom : ViewModelWithContextAbstract
{
    [NonSerialized]
    public FullPlayerStatistics playerStats;
}
