// Stands in for Prime31's Google Play Games plugin (sign-in, achievements, leaderboards).
// A plain stand-in: no service; it keeps what it was given in public lists.
using System.Collections.Generic;

namespace Prime31
{
	public static class PlayGameServices
	{
		public static bool SignedIn;
		public static int AuthenticateCalls;
		public static List<string> UnlockedAchievements = new List<string>();
		public static List<long> SubmittedScores = new List<long>();
		public static int AchievementsShown;
		public static List<string> LeaderboardsShown = new List<string>();

		/// <summary>Signs the local player in.</summary>
		public static void authenticate() { AuthenticateCalls++; SignedIn = true; }

		public static bool isSignedIn() { return SignedIn; }

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			UnlockedAchievements.Add(achievementId);
		}

		public static void submitScore(string leaderboardId, long score, string tag)
		{
			SubmittedScores.Add(score);
		}

		public static void showAchievements() { AchievementsShown++; }

		public static void showLeaderboard(string leaderboardId) { LeaderboardsShown.Add(leaderboardId); }
	}
}
