/*
 * Exercises the fish farm scene through Host's Game, which takes text commands such as click,
 * touch, wait and show and returns their output. Most tests build a player with Farm, which edits
 * the shared DataManager before clicking into scene 1, then assert on DataManager fields, scene
 * objects and shown text. Each new Game reloads DataManager.Instance, so the helpers read it
 * afresh on every access. WaitFor steps game time for events that arrive at random moments, such
 * as gems. A new Game on the same folder acts as a restart and checks what the farm and harbour
 * buttons saved.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// The fish farm (scene 1), its crane and bottle, fever time, the companion fish, the tutorials.
public class FarmTests
{
	static DataManager D => DataManager.Instance;
	/// <summary>
	/// Looked up by name on every read, so it follows whichever farm scene is loaded; outside the
	/// farm no object named Crane is found and GetComponent fails.
	/// </summary>
	static CraneController Crane => GameObject.Find("Crane").GetComponent<CraneController>();
	static FeverTimeController Fever => GameObject.Find("FeverButton").GetComponent<FeverTimeController>();
	/// <summary>
	/// Passes false to Engine.Find, while the other test files pass true and then check the
	/// object's active flag.
	/// </summary>
	static bool On(string name) => Engine.Find(name, false) != null;
	/// <summary>
	/// Recomputed from the coins present at each read, so an empty array means no coin lies in the
	/// tank and repeated reads can differ.
	/// </summary>
	static int[] CoinGold => Engine.Objects(false).Select(o => o.GetComponent<FishFarm_Gold>()).Where(c => c != null).Select(c => c.gold).ToArray();

	// a player whose save holds these farm fish (and what `save` sets), gone to the farm
	static Game Farm(Action<DataManager> save, params int[] fish) => Farm(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, save, fish);

	static Game Farm(string dir, Action<DataManager> save, params int[] fish)
	{
		var game = new Game(dir);
		// Numbers are counted one by one, so repeating one, as 22, 22, puts two of that fish on
		// the farm; the running total rises by the number of arguments.
		foreach (int n in fish)
			D.FishFarmNum[n]++;
		D.currentTotalFishFarmNum += fish.Length;
		// The callback runs after the fish are added, so it can override them, and before the
		// click, so the farm scene is built from the edited data.
		save?.Invoke(D);
		// Scene 1 is accepted from either the click's output or the show that follows it.
		Assert.Contains("scene 1", game.Run("click FishFarmButton") + game.Run("show"));
		return game;
	}

	/// <summary>
	/// Advances one second at a time and gives up after 2000 seconds, so the final assertion fails
	/// the test instead of looping forever; done is called once more there and must not change
	/// state.
	/// </summary>
	static void WaitFor(Game game, Func<bool> done)
	{
		for (int i = 0; i < 2000 && !done(); i++)
			game.Run("wait 1");
		Assert.True(done());
	}

	[Fact]
	public void Job20_FarmButtonSavesAndLoadsTheFarmWithFuelRefilled_BackButtonSavesAndLoadsTheHarbour()
	{
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		// The save holds fuel 30 and bottle 50; entering the farm refills fuel to the 120 maximum,
		// as the show checks.
		var game = Farm(dir, d => { d.currentFuel = 30; d.currentBottleVal = 50; }, 22);
		Assert.Contains("currentFuelText: 120/120", game.Run("show"));
		new Game(dir);   // a restart: the farm button had saved
		Assert.Equal(1, D.FishFarmNum[22]);
		Assert.InRange(D.currentBottleVal, 50, 60);   // and what the fish earned meanwhile
		game = Farm(dir, null);
		int bottle = D.currentBottleVal;   // 50 and what the fish earned while away
		game.Run("click ClickCraneButton");
		Assert.Contains("scene 0", game.Run("click GoToIngameScene") + game.Run("show"));
		new Game(dir);
		// 1000 is a new save's gold, so the crane moved exactly the bottle's content into gold and
		// the harbour button saved it.
		Assert.Equal((1000 + bottle, 0), (D.currentGold, D.currentBottleVal));
	}

	[Fact]
	public void Job21_SavedFishSwimInTheTankDropCoinsAndNowAndThenAGemToTouch()
	{
		// Two fish each of five kinds give ten FarmFish objects; after a minute the bottle must
		// have gained something without reaching its 300 cap.
		var game = Farm(null, 0, 0, 22, 22, 50, 50, 70, 70, 80, 80);
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("FarmFish").Length);
		game.Run("wait 60");
		Assert.InRange(D.currentBottleVal, 1, 299);
		WaitFor(game, () => On("Gem(Clone)"));
		game.Run("wait 11");   // untouched, it goes
		Assert.False(On("Gem(Clone)"));
		WaitFor(game, () => On("Gem(Clone)"));
		game.Run("touch Gem(Clone)");
		// A new save holds 5 gems, so the touch added 2 and removed the gem.
		Assert.Equal((7, false), (D.currentDiamond, On("Gem(Clone)")));
		Assert.All(GameObject.FindGameObjectsWithTag("FarmFish"), f => Assert.InRange(f.transform.position.x, -5.5f, 4.3f));
	}

	// a touched fish drops a coin of 30 % of its goldValue (10 here)
	[Fact]
	public void ATouchedFishDropsACoinOfThirtyPercentOfItsGoldValue()
	{
		var game = Farm(null, 50);
		game.Run("touch FarmFish50(Clone)");
		Assert.Equal(new[] { 3 }, CoinGold);
	}

	[Fact]
	public void Job22_CoinsFillTheBottle_CraneCollectsItsGold_TouchingTheBottleRefuels()
	{
		var game = Farm(d => d.currentBottleVal = 100, 22);
		game.Run("wait 40");
		int bottle = D.currentBottleVal;
		Assert.True(bottle > 100);
		game.Run("touch Bottle");   // full tank: nothing to pour
		Assert.Equal(bottle, D.currentBottleVal);
		D.currentFuel = 90;
		game.Run("touch Bottle");
		// Fuel 90 of 120 is 30 short, and the bottle loses exactly 30 to fill the tank.
		Assert.Equal((120, bottle - 30), (D.currentFuel, D.currentBottleVal));
		string shown = game.Run("click ClickCraneButton") + game.Run("show");
		Assert.Equal((1000 + bottle - 30, 0), (D.currentGold, D.currentBottleVal));
		// The text after the crane click reads 0 out of the 300 capacity.
		Assert.Contains("bottleText: 0/300", shown);
	}

	// full: the bottle stops at its capacity, the light turns red and the fish drop nothing until the crane empties it
	[Fact]
	public void BottleCapStopsTheCoinsUntilTheCraneEmptiesIt()
	{
		// Five short of the 300 cap, one fish of kind 50 fills it; the first gain past 295 must
		// stop at 300 exactly and turn the crane light red.
		var game = Farm(d => d.currentBottleVal = 295, 50);
		WaitFor(game, () => D.currentBottleVal > 295);
		Assert.Equal((300, true), (D.currentBottleVal, Crane.lightSpriteRenderer.sprite == Crane.redLight));
		game.Run("touch FarmFish50(Clone)");
		game.Run("wait 80");
		// Even the touch, which otherwise drops a 3 gold coin, leaves no coin while the bottle is
		// full.
		Assert.Empty(CoinGold);
		game.Run("click ClickCraneButton");
		// 1300 is 1000 starting gold plus the 300 emptied; the light turns green again.
		Assert.Equal((1300, 0, true), (D.currentGold, D.currentBottleVal, Crane.lightSpriteRenderer.sprite == Crane.greenLight));
		game.Run("click ClickCraneButton");   // empty: nothing
		Assert.Equal(1300, D.currentGold);
		WaitFor(game, () => D.currentBottleVal > 0);
	}

	[Fact]
	public void Job23_FeverBurstsCoinsFromEveryFish_ItsTimerRunsAlsoWhileAway_ThreeGemsReactivate()
	{
		var game = Farm(null, 22, 50);
		game.Run("click FeverButton");
		// Contains rather than an exact array, so other coins in the tank do not fail the check; 8
		// and 20 are the burst coins of fish 22 and 50.
		Assert.True(CoinGold.Contains(8) && CoinGold.Contains(20) && Fever.feverTime);
		string shown = game.Run("wait 8") + game.Run("show");
		// After 8 seconds the fever is over and the cooldown shows 59 minutes and fifty-odd
		// seconds.
		Assert.Contains("timerText: 59:5", shown);
		Assert.False(Fever.feverTime);
		game.Run("click FeverButton");
		Assert.True(On("feverDialog"));
		game.Run("click NoPurchaseFeverButton");
		Assert.False(On("feverDialog"));
		game.Run("click GoToIngameScene");
		PlayerPrefs.SetString("FeverTime", UnbiasedTime.Instance.Now().AddMinutes(-10).ToBinary().ToString());   // ten minutes away
		int rest = D.feverRestTime;
		game.Run("click FishFarmButton");
		// rest is read in the harbour after the stamp moved ten minutes back; returning takes
		// those 600 seconds off, with two seconds of slack for time passing.
		Assert.InRange(D.feverRestTime, rest - 602, rest - 600);
		game.Run("click FeverButton");
		game.Run("click YesPurchaseFeverButton");
		// 5 gems minus 3 leaves 2; the purchase zeroes the cooldown, hides the timer and closes
		// the dialog.
		Assert.Equal((2, 0, false, false), (D.currentDiamond, D.feverRestTime, Fever.timerText.enabled, On("feverDialog")));
		game.Run("click FeverButton");
		// Starting a fever restarts the cooldown at close to 3600 seconds.
		Assert.True(Fever.feverTime && D.feverRestTime > 3590);
	}

	// the cooldown ends at zero and the button works again; without 3 gems "yes" re-activates nothing
	[Fact]
	public void FeverCooldownEndsAtZero_YesWithoutGemsIsRefused()
	{
		// A 4-second cooldown and 2 gems, one short of the 3 that yes costs.
		var game = Farm(d => { d.feverRestTime = 4; d.currentDiamond = 2; }, 22);
		game.Run("click FeverButton");
		game.Run("click YesPurchaseFeverButton");
		// The refusal still closes the dialog but leaves the gems, the remaining time and the
		// timer as they were.
		Assert.Equal((2, false, true), (D.currentDiamond, On("feverDialog"), D.feverRestTime > 0 && Fever.timerText.enabled));
		game.Run("wait 4");
		Assert.Equal((0, false, true), (D.feverRestTime, Fever.timerText.enabled, Fever.GetComponent<UnityEngine.UI.Image>().sprite == Fever.activeFeverButton));
		game.Run("click FeverButton");
		// With the cooldown over, the click starts a fever at once without the purchase dialog.
		Assert.True(Fever.feverTime && !On("feverDialog"));
	}

	[Fact]
	public void Job24_TheFishTouchedInSelectionModeSailsOnTheNextVoyage()
	{
		var game = Farm(null, 22, 50);
		game.Run("click SelectFishButton");
		Assert.True(On("selectText"));
		game.Run("touch FarmFish50(Clone)");
		// Touching in selection mode chooses the fish, ends the mode and raises that fish's flag.
		Assert.Equal((50, false), (D.competeFishNum, On("selectText")));
		Assert.True(GameObject.Find("FarmFish50(Clone)").GetComponent<FishFarm_Fish>().flag.activeSelf);
		game.Run("click GoToIngameScene");
		game.Run("click StartButton");
		GameObject pet = GameObject.Find("PetFish(Clone)");
		// Fish 50 sails as the pet with the goldfish sprite, parented to the object tagged Ship.
		Assert.Equal(("Goldfish", "Ship"), (pet.GetComponent<SpriteRenderer>().sprite.name, pet.transform.parent.tag));
	}

	// a touch outside selection mode only drops a coin; the last fish chosen keeps the only flag, also on the next visit;
	// closing the selection with its button keeps the choice
	[Fact]
	public void SelectionFlagsOnlyTheChosenFish()
	{
		var game = Farm(null, 22, 22, 50);
		game.Run("touch FarmFish50(Clone)");
		// Outside selection mode the choice stays at -1 and the touch drops a coin.
		Assert.Equal(-1, D.competeFishNum);
		Assert.NotEmpty(CoinGold);
		game.Run("click SelectFishButton");
		game.Run("touch FarmFish22(Clone)");
		game.Run("click SelectFishButton");
		game.Run("touch FarmFish50(Clone)");
		game.Run("click SelectFishButton");
		// The last two clicks open and close the mode without a touch, which must keep fish 50
		// chosen.
		game.Run("click SelectFishButton");
		FishFarm_Fish[] fish = GameObject.FindGameObjectsWithTag("FarmFish").Select(f => f.GetComponent<FishFarm_Fish>()).ToArray();
		Assert.Equal(new[] { 50 }, fish.Where(f => f.flag.activeSelf).Select(f => f.fishNum));
		Assert.Equal((50, false), (D.competeFishNum, fish.Any(f => f.canSelectFish)));
		game.Run("click GoToIngameScene");
		// The choice is changed in the harbour; on return exactly one fish is flagged, although
		// two fish of kind 22 are on the farm.
		D.competeFishNum = 22;
		game.Run("click FishFarmButton");
		Assert.Single(GameObject.FindGameObjectsWithTag("FarmFish"), f => f.GetComponent<FishFarm_Fish>().flag.activeSelf);
	}

	// a first play: the attack fish tutorial, the result screen, the farm tutorial; then a restart and a voyage with none
	[Fact]
	public void Job25_TutorialsRunOnceAndNotAgainAfterARestart()
	{
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		// A first play on seed 3; the loop alternates shooting and waiting, at most 100 of each,
		// until the attack fish tutorial shows.
		var game = new Game(dir, SystemLanguage.English, 3);
		game.Run("click StartButton");
		for (int i = 0; i < 200 && !On("attackFishTutorial"); i++)
			game.Run(i % 2 == 0 ? "click ShootButton" : "wait 1");
		// The tutorial stops time and is marked done as soon as it is shown.
		Assert.Equal((0f, true), (Time.timeScale, D.attackFishTutorialEnd));
		game.Run("click AttackFishTutorialEnd");
		Assert.True(Time.timeScale > 1 && !On("attackFishTutorial"));   // the voyage goes on at its speed
		WaitFor(game, () => On("FishSellShopOpen"));   // the voyage has ended
		game.Run("click FishSellShopOpen");
		// Clicks the first button whose name starts with SellFishButtonClick, sending a caught
		// fish to the farm before the sale.
		game.Run("click " + Engine.Objects(false).First(o => o.name.StartsWith("SellFishButtonClick")).name);
		game.Run("click SellFish");
		Assert.True(On("goToFishfarmTutorial"));
		game.Run("click FishFarmButton");
		Assert.True(On("selectFishTutorial"));
		game.Run("click SelectFishButton");
		game.Run("click SelectFishButton");
		// Opening and closing the selection ends the farm tutorial and leaves fishFarmTutorial
		// false.
		Assert.Equal((false, false), (On("selectFishTutorial"), D.fishFarmTutorial));
		game.Run("click GoToIngameScene");

		game = new Game(dir, SystemLanguage.English, 3);
		Assert.False(On("goToFishfarmTutorial") || Engine.Find("resultTutorial1", true).activeSelf);
		game.Run("click StartButton");
		bool attacked = false;
		// Fuel is refilled after every second, so the voyage lasts the full 60 seconds; attack
		// fish must still appear, but never their tutorial.
		for (int i = 0; i < 60; i++, D.currentFuel = D.maxFuel)
		{
			game.Run("wait 1");
			attacked |= UnityEngine.Object.FindObjectsOfType(typeof(AttackFishController)).Length > 0;
			Assert.False(On("attackFishTutorial"));
		}
		Assert.True(attacked);
		game.Run("click FishFarmButton");
		Assert.False(On("selectFishTutorial"));
	}
}
