// Stands in for UnityEngine.Social and UnityEngine.SocialPlatforms: a local player who always signs in; scores and achievement progress kept here.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
	}

	public class LocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }
		/// <summary>
		/// Sign-in always succeeds at once, and no platform is contacted.
		/// </summary>
		public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
	}

	// The platform Social uses until another is activated; its scores (best per board) and progress (highest per achievement).
	public class Local : ISocialPlatform
	{
		public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
		public static readonly Dictionary<string, double> Progress = new Dictionary<string, double>();
		static readonly LocalUser user = new LocalUser();

		public ILocalUser localUser => user;

		/// <summary>
		/// Scores are kept in memory only and shared by all Local instances, and the callback
		/// always gets true.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Scores[board] = Scores.TryGetValue(board, out long s) ? Math.Max(s, score) : score;
			callback?.Invoke(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Progress[achievementID] = Progress.TryGetValue(achievementID, out double p) ? Math.Max(p, progress) : progress;
			callback?.Invoke(true);
		}

		/// <summary>
		/// No UI opens; a line is printed instead.
		/// </summary>
		public void ShowLeaderboardUI() { Console.WriteLine("[social] leaderboard shown"); }
		public void ShowAchievementsUI() { Console.WriteLine("[social] achievements shown"); }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
	}
}
