// Stand-in for the Google Play Games plug-in for Unity: no server is reached. It keeps who is signed in, the best score
// reported to each leaderboard and each achievement's progress, and prints them for its "UI". Everything succeeds unless
// the player is set offline.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ILocalUser
	{
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		public static bool offline;
		public Dictionary<string, long> scores = new Dictionary<string, long>();
		public Dictionary<string, int> steps = new Dictionary<string, int>();
		public HashSet<string> unlocked = new HashSet<string>();
		private bool signedIn;

		public ILocalUser localUser { get { return this; } }
		public bool IsAuthenticated() { return signedIn; }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = !offline;
			Debug.Log(signedIn ? "Google Play: signed in" : "Google Play: sign-in failed");
			callback(signedIn);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if(!offline)
			{
				scores.TryGetValue(board, out long best);
				scores[board] = Math.Max(best, score);
			}
			Debug.Log("Google Play: score " + score + (offline ? " not posted to " : " posted to ") + board);
			callback(!offline);
		}

		public void IncrementAchievement(string id, int steps, Action<bool> callback)
		{
			if(!offline)
			{
				this.steps.TryGetValue(id, out int done);
				this.steps[id] = done + steps;
			}
			callback(!offline);
		}

		public void ReportProgress(string id, double progress, Action<bool> callback)
		{
			if(!offline && progress >= 100)
				unlocked.Add(id);
			callback(!offline);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Google Play achievements:");
			foreach(KeyValuePair<string, int> achievement in steps)
				Debug.Log("  " + achievement.Key + ": " + achievement.Value + " steps");
			foreach(string id in unlocked)
				Debug.Log("  " + id + ": unlocked");
		}

		public void ShowLeaderboardUI(string board)
		{
			scores.TryGetValue(board, out long best);
			Debug.Log("Google Play leaderboard " + board + ": best score " + best);
		}
	}
}
