/*
 * Handler signature for a received multiplayer invitation, with a flag requesting automatic
 * acceptance.
 */
using GooglePlayGames.OurUtils;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.Native.Cwrapper;

namespace GooglePlayGames.BasicApi
{
	public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, 
	    bool shouldAutoAccept);
}
