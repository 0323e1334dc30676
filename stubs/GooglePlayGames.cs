// Stands in for the Google Play games SDK types the game names: a plain stand-in sign-in
// service built on the local social platform (see Social.cs).
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : Local {
		public static PlayGamesPlatform Activate () {
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public void ShowLeaderboardUI (string leaderboardId) {
			Debug.Log("Social: showing leaderboard " + leaderboardId);
		}
	}
}

namespace GooglePlayGames.BasicApi {
	public interface OnStateLoadedListener { }
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	public class Invitation { }

	public class TurnBasedMatch { }
}

namespace GooglePlayGames.OurUtils {
	public static class Misc {
		public static T CheckNotNull<T> (T value) {
			if (value == null) throw new ArgumentNullException();
			return value;
		}
	}
}
