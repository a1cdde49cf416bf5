/*
 * Declares two delegate types: an invitation callback with an auto-accept flag, and a byte-array
 * transform that takes an encrypt flag.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(
        GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
        bool shouldAutoAccept);

    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
