/*
 * Account token contract: set a rationale, get the email directly or by callback, and obtain
 * access or ID tokens.
 */
using System;

namespace GooglePlayGames
{
	internal interface TokenClient
	{
		void SetRationale(string rationale);





		string GetEmail();




		// Async alternative
		void GetEmail(Action<GooglePlayGames.BasicApi.CommonStatusCodes, string> callback);




		string GetAccessToken();
		void GetIdToken(string serverClientId, Action<string> idTokenCallback);
	}
}
