// Stands in for the Google Play Games plug-in: sign-in as the local player, the leaderboard UI, and saved games kept as files under persistentDataPath.
using System;
using System.IO;
using System.Linq;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Local
	{
		static PlayGamesPlatform instance;
		public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();

		public ISavedGameClient SavedGame { get; } = new SavedGameFiles();

		/// <summary>
		/// The configuration is ignored here, unlike the plug-in, which uses it to set up its
		/// client.
		/// </summary>
		public static void InitializeInstance(PlayGamesClientConfiguration configuration) { instance = new PlayGamesPlatform(); }

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		/// <summary>
		/// Only prints in this stub; the plug-in opens the leaderboard screen.
		/// </summary>
		public void ShowLeaderboardUI(string leaderboardId) { Console.WriteLine("[social] leaderboard " + leaderboardId + " shown"); }
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum DataSource { ReadCacheOrNetwork }

	public class PlayGamesClientConfiguration
	{
		public bool savedGamesEnabled;

		public class Builder
		{
			readonly PlayGamesClientConfiguration c = new PlayGamesClientConfiguration();
			public Builder EnableSavedGames() { c.savedGamesEnabled = true; return this; }
			public PlayGamesClientConfiguration Build() => c;
		}
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum ConflictResolutionStrategy { UseLongestPlaytime }
	public enum SavedGameRequestStatus { Success = 1 }
	public enum SelectUIStatus { SavedGameSelected = 1, UserClosedUI = 2 }

	public interface ISavedGameMetadata
	{
		string Filename { get; }
		TimeSpan TotalTimePlayed { get; }
	}

	public class SavedGameMetadataUpdate
	{
		public TimeSpan? playedTime;
		public string description;

		public class Builder
		{
			readonly SavedGameMetadataUpdate u = new SavedGameMetadataUpdate();
			public Builder WithUpdatedPlayedTime(TimeSpan t) { u.playedTime = t; return this; }
			public Builder WithUpdatedDescription(string d) { u.description = d; return this; }
			public SavedGameMetadataUpdate Build() => u;
		}
	}

	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
			Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
			Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI,
			Action<SelectUIStatus, ISavedGameMetadata> callback);
	}

	// Each snapshot is the file savedgames/<name>.bin, with its played time in ticks in <name>.time; both exist once
	// something was committed to it.
	class SavedGameFiles : ISavedGameClient
	{
		class Metadata : ISavedGameMetadata
		{
			public string Filename { get; set; }
			public TimeSpan TotalTimePlayed => File.Exists(TimeOf(this)) ? TimeSpan.FromTicks(long.Parse(File.ReadAllText(TimeOf(this)))) : TimeSpan.Zero;
		}

		static string Folder => Path.Combine(Application.persistentDataPath, "savedgames");
		static string PathOf(ISavedGameMetadata m) => Path.Combine(Folder, m.Filename + ".bin");
		static string TimeOf(ISavedGameMetadata m) => Path.Combine(Folder, m.Filename + ".time");

		/// <summary>
		/// Always reports Success with no sign-in or network, and ignores the data source and
		/// conflict strategy.
		/// </summary>
		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
			Action<SavedGameRequestStatus, ISavedGameMetadata> callback) =>
			callback(SavedGameRequestStatus.Success, new Metadata { Filename = filename });

		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback) =>
			completedCallback(SavedGameRequestStatus.Success, File.Exists(PathOf(metadata)) ? File.ReadAllBytes(PathOf(metadata)) : new byte[0]);

		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
			Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			Directory.CreateDirectory(Folder);
			File.WriteAllBytes(PathOf(metadata), updatedBinaryData);
			if (updateForMetadata.playedTime is TimeSpan played)
				File.WriteAllText(TimeOf(metadata), played.Ticks.ToString());
			callback(SavedGameRequestStatus.Success, metadata);
		}

		/// <summary>
		/// No UI is shown: the newest written .bin is reported as the player's choice, or the UI as
		/// closed when there is none, where the plug-in lets the player pick.
		/// </summary>
		public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI,
			Action<SelectUIStatus, ISavedGameMetadata> callback)
		{
			string latest = Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*.bin").OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault() : null;
			Console.WriteLine("[social] saved games shown: " + (latest == null ? "none" : Path.GetFileNameWithoutExtension(latest)));
			if (latest == null) callback(SelectUIStatus.UserClosedUI, null);
			else callback(SelectUIStatus.SavedGameSelected, new Metadata { Filename = Path.GetFileNameWithoutExtension(latest) });
		}
	}
}
