/*
 * Carries settings from the screen that opens a car-intro popup to its Init; the leaderboard reads
 * EventModel, CarIntroStats, ModelName and ForceCloseIfEventExpired.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;

public class RaceCarIntroPopupConfig
{
	public GameCarIntroEventModel EventModel;

	public CarIntroStats CarIntroStats;

	public string ModelName;

	public bool ForceCloseIfEventExpired;

	public bool PlayOpponentsAnimation;

	public bool PlaySkippedCrossAnimation;

	public bool Winner;

	public float WinTimeDifference;

	public int PreviousRaceNum = -1;
}
