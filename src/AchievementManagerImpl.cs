/// <summary>
/// Subclasses must report whether social sign-in matches the current profile, and must supply an
/// achievement postfix and each key's id.
/// </summary>
public abstract class AchievementManagerImpl : AchievementsManager
{
	protected abstract bool SocialConnectedToCurrentProfile();

	protected abstract string AchievementPostfix();

	protected abstract string GetAchievementId(string key);
}
