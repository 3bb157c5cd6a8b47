/*
 * Defines a callback that takes an encrypt flag and a byte buffer and returns a byte buffer.
 */
namespace GooglePlayGames.BasicApi
{
	using GooglePlayGames.BasicApi.SavedGame;

	public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
