/*
 * Defines the callback type for a turn-based match and whether to launch it automatically.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public delegate void MatchDelegate (TurnBasedMatch match, bool shouldAutoLaunch);
}
