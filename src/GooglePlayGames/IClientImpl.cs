/*
 * Internal platform hooks that build the platform configuration, create a token client for a
 * player, and fetch player stats through a native client pointer using a status-and-stats
 * callback.
 */
using System;
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.OurUtils;
using GooglePlayGames.Native.PInvoke;


namespace GooglePlayGames
{
	delegate void ReportProgress(string id, double progress, Action<bool> callback);

	internal interface IClientImpl
	{
		
		PlatformConfiguration CreatePlatformConfiguration();


		TokenClient CreateTokenClient(string playerId, bool reset);


		void GetPlayerStats(IntPtr apiClientPtr, Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);

	}
}
