// Stands in for the Google Play Games plugin's types that the plugin's declaration files in src/ only name.
// It is not the plugin: empty declarations, nothing more.
namespace GooglePlayGames
{
	public interface TokenClient { }
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration { }
}

namespace GooglePlayGames.Native.Cwrapper
{
	public class Types { }
}

namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus { }

	public enum CommonStatusCodes { }

	public class PlayGamesClientConfiguration { }

	public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }

	public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface ISavedGameMetadata { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
	public class EndpointDetails { }
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }

	public class PendingResult<R> { }

	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject { }

	public class PlayerStats { }
}
