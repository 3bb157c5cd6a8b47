/*
 * Defines the callback type for an incoming invitation and whether to accept it automatically.
 */
namespace GooglePlayGames.BasicApi
{
	using GooglePlayGames.BasicApi.Multiplayer;

	public delegate void InvitationReceivedDelegate (Invitation invitation, bool shouldAutoAccept);
}
