// Stands in for the engine's social API (Social, ISocialPlatform, ILocalUser) and its local
// platform, and the Game Center platform's single-leaderboard call: a plain stand-in sign-in
// service that signs the local user in (or fails with no internet) and prints each score and
// achievement reported and each screen it would show.
using System;

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
		void ShowLeaderboardUI ();
		void ShowAchievementsUI ();
	}

	public class Local : ISocialPlatform {
		class User : ILocalUser {
			public void Authenticate (Action<bool> callback) {
				// Here sign-in depends on internet reachability, whereas Unity's Local platform
				// always signs the user in.
				bool success = Application.internetReachability != NetworkReachability.NotReachable;
				Debug.Log(success ? "Social: local user signed in" : "Social: sign-in failed, no internet");
				if (callback != null) callback(success);
			}
		}

		readonly User user = new User();

		public ILocalUser localUser {
			get { return user; }
		}

		/// <summary>
		/// This succeeds without sign-in; Unity's Local platform reports false until the local user
		/// is authenticated.
		/// </summary>
		public void ReportScore (long score, string board, Action<bool> callback) {
			Debug.Log("Social: score " + score + " reported to leaderboard " + board);
			if (callback != null) callback(true);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			Debug.Log("Social: achievement " + achievementID + " reported (" + progress + "%)");
			if (callback != null) callback(true);
		}

		public void ShowLeaderboardUI () {
			Debug.Log("Social: showing leaderboards");
		}

		public void ShowAchievementsUI () {
			Debug.Log("Social: showing achievements");
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public enum TimeScope { AllTime }
}

namespace UnityEngine.SocialPlatforms.GameCenter {
	public class GameCenterPlatform {
		public static void ShowLeaderboardUI (string leaderboardID, TimeScope timeScope) {
			Debug.Log("Social: showing leaderboard " + leaderboardID);
		}
	}
}

namespace UnityEngine {
	using UnityEngine.SocialPlatforms;

	public static class Social {
		static ISocialPlatform active;

		public static ISocialPlatform Active {
			get { return active ?? (active = new Local()); }
			set { active = value; }
		}

		public static ILocalUser localUser {
			get { return Active.localUser; }
		}

		public static void ReportScore (long score, string board, Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ShowLeaderboardUI () {
			Active.ShowLeaderboardUI();
		}

		public static void ShowAchievementsUI () {
			Active.ShowAchievementsUI();
		}
	}
}
