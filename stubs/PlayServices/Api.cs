// Stand-in for the Google Play services Java binding: the types that the first commit's Stats
// interfaces name. Nothing calls them.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }

	public class PendingResult<R> { }

	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject { }
}
