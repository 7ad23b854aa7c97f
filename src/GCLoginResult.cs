/// <summary>
/// Possible results of a Game Center login attempt, from a profile logged in with its settings,
/// through a free Game Center ID or no logged-in user, to a fake manager or an error.
/// </summary>
public enum GCLoginResult
{
	ProfileLoggedInSettings,
	GameCenterIdIsFree,
	UserIsntLoggedIn,
	FakeGcManager,
	Error
}
