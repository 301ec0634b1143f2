/// <summary>
/// Tells the player that the server can't be reached.
/// </summary>
public static class WWWErrorHandler
{
	public static void InternetIssue(string error)
	{
		CheckNotification.notiMsg = "Can't reach the server (" + error + "). Please check your connection and try again";
	}
}
