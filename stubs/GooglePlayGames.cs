// Declarations of the Google Play Games and Google Play services types that the game's interfaces under
// src/GooglePlayGames and src/Com name. No script calls those interfaces; these only let them compile.
namespace GooglePlayGames.Native.Cwrapper { public static class CwrapperNamespace { } }
namespace GooglePlayGames.OurUtils { public static class OurUtilsNamespace { } }
namespace GooglePlayGames.Native.PInvoke { public class PlatformConfiguration { } }

namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes { Success = 0 }
	public enum ResponseStatus { Success = 1 }
	public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Events { public interface IEvent { } }
namespace GooglePlayGames.BasicApi.Multiplayer { public class Invitation { } }

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }
	public class GoogleApiClient { }
	public interface PendingResult<R> { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface PlayerStats { }
	public class Stats_LoadPlayerStatsResultObject { }
}
