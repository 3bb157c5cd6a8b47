// Stand-in for the Play Games plugin (not Google's service): the player signs in on this machine,
// the scores are kept in memory, and each achievement is written as a line.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		Dictionary<string, long> best = new Dictionary<string, long> ();

		public ILocalUser localUser { get; } = new LocalUser ();

		// One platform a launch: a second call keeps it, and the player signed in.
		public static PlayGamesPlatform Activate () {
			if (!(Social.Active is PlayGamesPlatform))
				Social.Active = new PlayGamesPlatform ();
			return (PlayGamesPlatform)Social.Active;
		}

		public void ReportScore (long score, string board, Action<bool> callback) {
			best[board] = Math.Max (score, best.GetValueOrDefault (board, score));
			callback (true);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			Debug.Log ("Achievement " + achievementID + ": " + progress + "%");
			callback (true);
		}

		public void ShowLeaderboardUI (string board) {
			Debug.Log ("Leaderboard " + board + ": " + SystemInfo.deviceUniqueIdentifier + " " + best.GetValueOrDefault (board));
		}

		class LocalUser : ILocalUser {
			public bool authenticated { get; private set; }

			public void Authenticate (Action<bool> callback) {
				authenticated = true;
				callback (true);
			}
		}
	}
}

// Only so that the plugin's delegates in src/ compile.
namespace GooglePlayGames.BasicApi.Multiplayer {
	public class Invitation {
	}

	public class TurnBasedMatch {
	}
}

namespace GooglePlayGames.BasicApi.SavedGame {
}
