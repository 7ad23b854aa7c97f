// Stand-in for the KTPlay SDK's KTUser, a signed-in player (never made here).
public class KTUser
{
}
