/*
 * Drives the harbour, voyage and farm through Host's Game to check options, quitting and pausing,
 * the social and cloud features, local save and load, and the music and effect sources. Returning
 * saves a player whose first-play tutorials are done and restarts from that save. A new Game on
 * the same folder is the restart that shows what was saved. Saved, State and Fill use reflection
 * to give every saved DataManager field a distinct value and to render all of them as one string.
 * The load theory uses them to compare whole states as SaveAndLoad falls back from the file to its
 * copy, then to PlayerPrefs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

// Options, sign-in and cloud saves, save and load, music and sound.
public class OptionsSaveTests
{
	/// <summary>
	/// A fresh temporary folder for each call, so no test sees another test's save.
	/// </summary>
	static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

	/// <summary>
	/// Callers read activeSelf on the result, also for panels that are expected to be closed, so
	/// Engine.Find with true has to return inactive objects too.
	/// </summary>
	static GameObject Obj(string name) => Engine.Find(name, true);

	// a returning player: the tutorials done, as the save after a first play holds them (OptionButtonOpen needs it)
	static Game Returning(string dir, Action<DataManager> change = null)
	{
		// The first Game creates the folder's save; its data is edited and saved, and the second
		// Game loads it, so the game returned starts from those values.
		new Game(dir);
		DataManager d = DataManager.Instance;
		d.firstTutorialEnd = d.resultTutorialEnd = d.attackFishTutorialEnd = true;
		change?.Invoke(d);
		SaveAndLoad.Instance.Save();
		return new Game(dir);
	}

	[Fact]
	public void OptionsOpenInHarbourVoyageAndFarm_MuteStaysAfterRestart_EscapeQuitSaves()
	{
		string dir = NewFolder();
		var game = Returning(dir);
		game.Run("click OptionButtonOpen");
		game.Run("click MusicOnOFF");
		string shown = game.Run("click SFXONOFF") + game.Run("show");
		Assert.Contains("main_musicText: OFF", shown);
		Assert.Contains("main_SFXText: OFF", shown);
		game.Run("click MainOptionClose");
		Assert.False(Obj("mainOption").activeSelf);

		game.Run("click StartButton");
		game.Run("wait 1");
		game.Run("click OptionButtonOpen");
		var gm = Obj("GameManager").GetComponent<GameManager>();
		// Distance is sampled with the options open and must not grow over the next two seconds.
		float distance = gm.moveDistance;
		game.Run("wait 2");
		Assert.True(Obj("ingameOption").activeSelf);
		Assert.Equal(distance, gm.moveDistance);   // the voyage waits
		game.Run("key escape");
		game.Run("click ResumeGame");
		Assert.Equal(0f, Time.timeScale);   // the options still open
		game.Run("click IngameOptionClose");
		game.Run("wait 1");
		// Closing the options is what resumes the voyage: a second later the ship has moved on.
		Assert.True(gm.moveDistance > distance);

		game.Run("key escape");
		game.Run("key escape");
		Assert.True(Obj("quitDialog").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		game.Run("click ResumeGame");
		Assert.False(Obj("quitDialog").activeSelf);
		Assert.True(Time.timeScale > 0f);
		game.Run("key escape");
		// The output records the Application.Quit call, and the engine marks the quit as
		// requested.
		Assert.Contains("Application.Quit", game.Run("click QuitGame"));
		Assert.True(Engine.QuitRequested);

		game = new Game(dir);
		Assert.True(DataManager.Instance.musicOFF && DataManager.Instance.SFXOFF);
		// The restart shows the mute settings were saved on quit and that both sources play at
		// volume 0.
		Assert.Equal((0f, 0f), (SoundManager.Instance.BGMSource.volume, SoundManager.Instance.SFXSource.volume));
		game.Run("click FishFarmButton");
		game.Run("click FishFarmOptionButtonOpen");
		Assert.True(Obj("mainOption").activeSelf);
		// The farm's option button opens the same mainOption panel; turning music on restores full
		// volume.
		Assert.Contains("main_musicText: ON", game.Run("click MusicOnOFF") + game.Run("show"));
		Assert.Equal(1f, SoundManager.Instance.BGMSource.volume);
	}

	[Fact]
	public void RankAchievementsCommunity_PromotionRefusedWithoutTheApp_RestartReloadsTheHarbour()
	{
		var game = Returning(NewFolder(), d => d.bestScore = 4321);
		// Cleared so that the check below sees only the score RankButton reports.
		Local.Scores.Clear();
		game.Run("click OptionButtonOpen");
		Assert.Contains("[social] leaderboard YOUR_LEADERBOARD_ID shown", game.Run("click RankButton"));
		// RankButton submits the saved best score under the leaderboard ID before the board is
		// shown.
		Assert.Equal(4321, Local.Scores["YOUR_LEADERBOARD_ID"]);
		Assert.Contains("[social] achievements shown", game.Run("click AchievementButton"));
		Assert.Contains("OpenURL: http://community.example/slimegame", game.Run("click CommunityButton"));

		game.Run("click SlimeAdsButton");
		Assert.Contains("OpenURL: https://play.google.com/", game.Run("click YesInstallSlimeGame"));
		game.Run("wait 21");
		// Gems are still the 5 of a new save, so the install gives no reward; slimePanel is false
		// and both promotion panels are closed.
		Assert.Equal(5, DataManager.Instance.currentDiamond);
		Assert.False(DataManager.Instance.slimePanel || Obj("reallySlimeDownloadPanel").activeSelf || Obj("successToAchieveSlimeGem").activeSelf);

		game.Run("click MainOptionClose");
		game.Run("click StartButton");
		game.Run("wait 1");
		var gm = Obj("GameManager").GetComponent<GameManager>();
		game.Run("click OptionButtonOpen");
		game.Run("click RestartButton");
		// The GameManager found during the voyage now compares equal to null; gameStart is
		// cleared, scene 0 is active and time runs at 1 again.
		Assert.True(gm == null);   // the voyage's scene is gone
		Assert.False(GameManager.gameStart);
		Assert.Equal((0, 1f), (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex, Time.timeScale));
		Assert.True(Obj("StartButton").activeSelf);
	}

	[Fact]
	public void SignInAtStart_CloudSaveAndLoad_PickerOfferedOnceToANewPlayer()
	{
		string dir = NewFolder();
		var game = new Game(dir);
		// Sign-in happens while the first Game starts, and a new player sees the saved-games
		// picker, which lists nothing.
		Assert.True(GPGSManager.Instance.isLogin);
		Assert.Contains("[social] saved games shown: none", game.Output);
		// The tutorial flags are set so that the options button works, as Returning does for the
		// other tests.
		DataManager.Instance.firstTutorialEnd = DataManager.Instance.resultTutorialEnd = true;
		DataManager.Instance.currentGold = 4321;
		game.Run("click OptionButtonOpen");
		game.Run("click SaveCloudData");
		// The cloud file under savedgames holds exactly the local save string.
		Assert.Equal(SaveAndLoad.Instance.GetSaveString(), File.ReadAllText(Path.Combine(dir, "savedgames", "FishingGameSave.bin")));
		float played = Time.realtimeSinceStartup;

		DataManager.Instance.currentGold = 1;
		game.Run("click LoadCloudData");
		// Loading restores 4321 over the 1 just set, and scene 0 is reloaded, which closes the
		// options.
		Assert.Equal(4321, DataManager.Instance.currentGold);
		Assert.False(Obj("mainOption").activeSelf);   // scene 0 loaded anew
		DataManager.Instance.currentGold = 1;
		game.Run("click OptionButtonOpen");
		// Showing the saved games also loads the one listed, bringing back 4321 again.
		Assert.Contains("saved games shown: FishingGameSave", game.Run("click ShowCloudSaveFiles"));
		Assert.Equal(4321, DataManager.Instance.currentGold);

		// the same player on a new device: no local save; the picker at sign-in loads the cloud save, and only then
		foreach (string f in Directory.GetFiles(dir))
			File.Delete(f);
		// Directory.GetFiles returns only top-level files, so the savedgames folder survives; the
		// new Game finds no local save, offers the picker at sign-in and loads 4321 from it.
		game = new Game(dir);
		Assert.Contains("saved games shown: FishingGameSave", game.Output);
		Assert.Equal(4321, DataManager.Instance.currentGold);
		// Neither scene change offers the picker again.
		Assert.DoesNotContain("saved games", game.Run("click FishFarmButton") + game.Run("click GoToIngameScene"));
		// its played time: the first device's seconds played, then this one's (each save is 3 frames before the reading)
		game.Run("click OptionButtonOpen");
		game.Run("click SaveCloudData");
		// Read on the new Game just after its first cloud save, so played sums the seconds of both
		// devices.
		played += Time.realtimeSinceStartup;
		game.Run("wait 2");
		game.Run("click SaveCloudData");
		// The time file holds the total played, as ticks; the second save two seconds later must
		// record played plus just under those two seconds.
		double total = TimeSpan.FromTicks(long.Parse(File.ReadAllText(Path.Combine(dir, "savedgames", "FishingGameSave.time")))).TotalSeconds;
		Assert.InRange(total, played + 1.93, played + 1.95);
	}

	[Fact]
	public void QuittingAndPausingSaveWhatTheNextStartLoads()
	{
		string dir = NewFolder();
		var game = Returning(dir);
		DataManager d = DataManager.Instance;
		// Scalars and arrays alike are set away from a new save's values, so each one that comes
		// back proves it was saved.
		d.currentGold = 4321; d.currentDiamond = 77; d.purchasedShip[3] = d.getHarpoon[5] = true; d.FishFarmNum[22] = 2;
		d.bottleUpgradeLevel = 1; d.bestScore = 900; d.bestDistance = 45.5f;
		game.Run("key escape");
		game.Run("click QuitGame");
		game = new Game(dir);
		d = DataManager.Instance;
		// Quitting saved everything, including resultTutorialEnd set by Returning.
		Assert.Equal((4321, 77, true, true, 2, 1, 900, 45.5f, true), (d.currentGold, d.currentDiamond, d.purchasedShip[3],
			d.getHarpoon[5], d.FishFarmNum[22], d.bottleUpgradeLevel, d.bestScore, d.bestDistance, d.resultTutorialEnd));

		d.currentGold = 5;
		game.Run("wait 2");
		game.Run("pause");
		new Game(dir);
		// The pause alone saved the gold of 5 that was set after the quit and the reload.
		Assert.Equal(5, DataManager.Instance.currentGold);
	}

	// every field the save holds (all of DataManager's but strength), as text, and a filler giving each a varied value
	static readonly FieldInfo[] Saved = typeof(DataManager).GetFields().Where(f => !f.IsStatic && f.Name != "strength").ToArray();

	/// <summary>
	/// The whole saved state as one string, field by field in the order of Saved, with each array
	/// joined by commas; two states are equal only if every field matches.
	/// </summary>
	static string State() => string.Join(" ", Saved.Select(f => f.GetValue(DataManager.Instance) is Array a
		? string.Join(",", a.Cast<object>()) : f.GetValue(DataManager.Instance)));

	/// <summary>
	/// k is a running counter: each array element takes k before k rises, with bool arrays
	/// alternating by its parity; each scalar takes k after it rises, bools being true on even
	/// values and floats taking k + 0.5. Fill(7) on an int field followed by a three-int array
	/// gives 8, then 8, 9, 10.
	/// </summary>
	static void Fill(int k)
	{
		foreach (FieldInfo f in Saved)
		{
			object v = f.GetValue(DataManager.Instance);
			if (v is Array a)
				for (int i = 0; i < a.Length; i++, k++)
					a.SetValue(a is bool[] ? (object)(k % 2 == 0) : k, i);
			else
				f.SetValue(DataManager.Instance, v is bool ? (object)(++k % 2 == 0) : v is float ? ++k + 0.5f : (object)++k);
		}
	}

	[Theory]
	[InlineData("file", 2)]
	[InlineData("damaged file", 1)]         // its copy: the save before
	[InlineData("no files", 3)]             // the PlayerPrefs string
	[InlineData("damaged file and copy", 3)]
	public void LoadTakesTheFileThenItsCopyThenThePlayerPrefsString(string files, int expected)
	{
		string dir = NewFolder();
		new Game(dir);
		var states = new string[4];
		for (int n = 1; n <= 3; n++)
		{
			// Seeds 7 apart shift every numeric value, so the three states differ from one another
			// and from the state scrambled with 50.
			Fill(n * 7);
			states[n] = State();
			// The two Saves leave state 2 in the file and state 1 in its copy; state 3 reaches
			// only PlayerPrefs under SaveString.
			if (n < 3)
				SaveAndLoad.Instance.Save();   // the file, its older copy beside it
			else
				PlayerPrefs.SetString("SaveString", SaveAndLoad.Instance.GetSaveString());
		}
		string file = Path.Combine(dir, "playerInfo.dat"), copy = Path.Combine(dir, "playerInfoTemp.dat");
		// Damaged file overwrites only the file; the other two cases change both files, deleting
		// them or filling them with text that cannot load. With damaged file, the load must come
		// from the copy, which holds state 1.
		if (files != "file")
			foreach (string f in files == "damaged file" ? new[] { file } : new[] { file, copy })
				if (files == "no files") File.Delete(f); else File.WriteAllText(f, "damaged");
		// The live data is scrambled so that a match afterwards proves Load replaced it.
		Fill(50);
		SaveAndLoad.Instance.Load();
		Assert.Equal(states[expected], State());
		Assert.Equal(expected == 3, SaveAndLoad.errorOccur);   // the cloud picker is offered after such a load
	}

	[Theory]
	[InlineData(0, 60, 20)]       // ten sardines, 1 gold each per pooTime (30 s): 60 s away
	[InlineData(58, 3600, 300)]   // ten fish of 20 gold for an hour: the bottle's maximum
	public void ResumeAddsTheFarmsEarningsWhileAwayToTheBottle(int fish, int seconds, int bottle)
	{
		// Ten fish of the given kind; the bottle is zeroed after the restart, so only the resume
		// adds to it.
		var game = Returning(NewFolder(), d => d.FishFarmNum[fish] = 10);
		DataManager.Instance.currentBottleVal = 0;
		game.Run("wait 2");
		game.Run("pause");
		// Written between the pause and the resume, so the resume reads a stamp that many seconds
		// in the past.
		PlayerPrefs.SetString("sysString", DateTime.Now.AddSeconds(-seconds).ToBinary().ToString());
		game.Run("resume");
		// 20 is 10 sardines times 1 gold times two 30-second periods; in the second case 10 times
		// 20 gold times 120 periods is far over 300, so the cap holds.
		Assert.Equal(bottle, DataManager.Instance.currentBottleVal);
	}

	[Fact]
	public void IdleAndVoyagePlaylistsMoveOn_EffectsThroughSFXSource_NothingHeardWhenOff()
	{
		var game = Returning(NewFolder());
		SoundManager s = SoundManager.Instance;
		AudioSource music = s.BGMSource;
		// Index of the playing clip in the BGM list, -1 if it is not there; 0 to 2 are the idle
		// tracks and 3 to 6 the voyage tracks.
		int Clip() => Array.IndexOf(s.BGM, music.clip);
		Assert.InRange(Clip(), 0, 2);
		Assert.True(music.isPlaying);
		int plays = music.plays;
		game.Run("wait " + (music.clip.length + 3));
		// Waiting past the clip's length must start another play, still within the idle set.
		Assert.True(music.plays > plays);
		Assert.InRange(Clip(), 0, 2);

		game.Run("click StartButton");
		Assert.InRange(Clip(), 3, 6);
		plays = music.plays;
		game.Run("wait " + (music.clip.length + 4));   // the voyage ends meanwhile; its music goes on to the result
		Assert.True(music.plays > plays);
		Assert.InRange(Clip(), 3, 6);
		game.Run("click FishSellShopOpen");
		game.Run("click SellFish");
		Assert.InRange(Clip(), 0, 2);                  // back in the harbour

		plays = music.plays;
		int effects = s.SFXSource.oneShots;
		game.Run("click FishFarmButton");
		// Entering the farm starts no new track and plays exactly one effect, the click clip,
		// through SFXSource.
		Assert.Equal((plays, effects + 1, s.clickClip), (music.plays, s.SFXSource.oneShots, s.SFXSource.lastOneShot));
		Assert.InRange(Clip(), 0, 2);                  // the farm keeps the idle music
		game.Run("click FishFarmOptionButtonOpen");
		game.Run("click MusicOnOFF");
		game.Run("click SFXONOFF");
		game.Run("wait " + (music.clip.length + 3));
		Assert.Equal((0f, 0f), (music.volume, s.SFXSource.volume));
		// Muted sources keep playing at volume 0 rather than stopping.
		Assert.True(music.isPlaying);
	}
}
