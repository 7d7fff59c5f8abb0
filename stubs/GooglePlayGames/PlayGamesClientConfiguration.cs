// Stand-in for GooglePlayGames.BasicApi.PlayGamesClientConfiguration (the sign-in service cannot be
// had here).
namespace GooglePlayGames.BasicApi {
	public class PlayGamesClientConfiguration {

		public class Builder {

			public PlayGamesClientConfiguration Build() {
				return new PlayGamesClientConfiguration();
			}
		}
	}
}
