using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SignInTests : GameTest
{
	[Fact]
	public void SignInLoadsTheProfileAndOpensTheMenu()
	{
		var server = SignedIn();
		Assert.True(WebServices.login_status);
		Assert.StartsWith("sessionid=", WebServices.cookie);
		Assert.Equal("Mainmenu", Host.ActiveScene);
		Assert.Equal((int)server.Profile["Cash"], MainmenuManager.cash);
		Assert.Equal((int)server.Profile["Run"], StoryModeScript.runNo);
		Assert.Equal((int)server.Profile["UnlockedItems"], StoryModeScript.unlockListCount);
		Assert.Equal(new[] { 0, 1, 2 }, MainmenuManager.bikePurchaseList.ConvertAll(b => b.bikeTypeNo));
		Assert.Equal(0.25f, MainmenuManager.bikePurchaseList[0].healthDecRate);
		Assert.Equal("Welcome back! New wraps are in the garage.", CheckNotification.notiMsg);
	}

	[Fact]
	public void RefusedOrUnreachableSignIn()
	{
		// A wrong key: the server refuses and the player is told; the profile stays empty.
		Server();
		WebServices.secretkey = "not the game's key";
		Host.Open("Start");
		Host.Frames(3);
		Assert.False(WebServices.login_status);
		Assert.Contains("refused", GameObject.Find("Notification").GetComponentInChildren<Text>(true).text);
		Assert.Empty(MainmenuManager.bikePurchaseList);

		// No server: Login retries by itself until the server answers.
		Host.Reset();
		Scenes.Register();
		WebServices.secretkey = "YOUR_SECRET_KEY";
		Host.Open("Start");
		Host.Run(5);
		Assert.False(WebServices.login_status);
		Assert.Equal("Start", Host.ActiveScene);
		Server();
		Host.Run(2.5f);
		Assert.True(WebServices.login_status);
		Assert.Equal("Mainmenu", Host.ActiveScene);

		// The server's machine answers but refuses the connection: Login retries a second later.
		Host.Reset();
		Scenes.Register();
		WebServices.login_status = false;
		Server().Dispose();
		Host.Open("Start");
		Host.Run(0.5f);
		Assert.False(WebServices.login_status);
		Server();
		Host.Run(1);
		Assert.True(WebServices.login_status);
	}
}
