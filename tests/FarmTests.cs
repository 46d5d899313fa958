using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// Issue 8, jobs 20-25: the fish farm (scene 1), its crane and bottle, fever time, the companion fish, the tutorials.
public class FarmTests
{
	static DataManager D => DataManager.Instance;
	static CraneController Crane => GameObject.Find("Crane").GetComponent<CraneController>();
	static FeverTimeController Fever => GameObject.Find("FeverButton").GetComponent<FeverTimeController>();
	static bool On(string name) => Engine.Find(name, false) != null;
	static int[] CoinGold => Engine.Objects(false).Select(o => o.GetComponent<FishFarm_Gold>()).Where(c => c != null).Select(c => c.gold).ToArray();

	// a player whose save holds these farm fish (and what `save` sets), gone to the farm
	static Game Farm(Action<DataManager> save, params int[] fish) => Farm(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, save, fish);

	static Game Farm(string dir, Action<DataManager> save, params int[] fish)
	{
		var game = new Game(dir);
		foreach (int n in fish)
			D.FishFarmNum[n]++;
		D.currentTotalFishFarmNum = fish.Length;
		save?.Invoke(D);
		Assert.Contains("scene 1", game.Run("click FishFarmButton") + game.Run("show"));
		return game;
	}

	static void WaitFor(Game game, Func<bool> done)
	{
		for (int i = 0; i < 400 && !done(); i++)
			game.Run("wait 1");
		Assert.True(done());
	}

	[Fact]
	public void Job20_FarmButtonSavesAndLoadsTheFarmWithFuelRefilled_BackButtonSavesAndLoadsTheHarbour()
	{
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		var game = Farm(dir, d => { d.currentFuel = 30; d.currentBottleVal = 50; }, 22);
		Assert.Contains("currentFuelText: 120/120", game.Run("show"));
		new Game(dir);   // a restart: the farm button had saved
		Assert.Equal((1, 30), (D.FishFarmNum[22], D.currentFuel));
		game = Farm(dir, null);
		game.Run("click ClickCraneButton");
		Assert.Contains("scene 0", game.Run("click GoToIngameScene") + game.Run("show"));
		new Game(dir);
		Assert.Equal((1050, 0), (D.currentGold, D.currentBottleVal));
	}

	[Fact]
	public void Job21_SavedFishSwimInTheTankDropCoinsAndNowAndThenAGemToTouch()
	{
		var game = Farm(null, 0, 0, 22, 22, 50, 50, 70, 70, 80, 80);
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("FarmFish").Length);
		game.Run("wait 60");
		Assert.InRange(D.currentBottleVal, 1, 299);
		WaitFor(game, () => On("Gem(Clone)"));
		game.Run("wait 11");   // untouched, it goes
		Assert.False(On("Gem(Clone)"));
		WaitFor(game, () => On("Gem(Clone)"));
		game.Run("touch Gem(Clone)");
		Assert.Equal((7, false), (D.currentDiamond, On("Gem(Clone)")));
		Assert.All(GameObject.FindGameObjectsWithTag("FarmFish"), f => Assert.InRange(f.transform.position.x, -5.5f, 4.3f));
	}

	// timed coins carry the fish's goldValue (10 here), a touch 30 % of it, fever twice it
	[Fact]
	public void CoinValuesFollowTheFishsGoldValue()
	{
		var game = Farm(null, 50);
		game.Run("wait 40");
		Assert.True(D.currentBottleVal > 0 && D.currentBottleVal % 10 == 0);
		game.Run("touch FarmFish50(Clone)");
		Assert.Contains(3, CoinGold);
		game.Run("click FeverButton");
		Assert.Contains(20, CoinGold);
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
		Assert.Equal((120, bottle - 30), (D.currentFuel, D.currentBottleVal));
		string shown = game.Run("click ClickCraneButton") + game.Run("show");
		Assert.Equal((1000 + bottle - 30, 0), (D.currentGold, D.currentBottleVal));
		Assert.Contains("bottleText: 0/300", shown);
	}

	// full: the bottle stops at its capacity, the light turns red and the fish drop nothing until the crane empties it
	[Fact]
	public void BottleCapStopsTheCoinsUntilTheCraneEmptiesIt()
	{
		var game = Farm(d => d.currentBottleVal = 295, 50);
		WaitFor(game, () => D.currentBottleVal > 295);
		Assert.Equal((300, true), (D.currentBottleVal, Crane.lightSpriteRenderer.sprite == Crane.redLight));
		game.Run("touch FarmFish50(Clone)");
		game.Run("wait 80");
		Assert.Empty(CoinGold.Where((g, i) => Engine.Objects(false).Where(o => o.GetComponent<FishFarm_Gold>() != null).ElementAt(i).activeInHierarchy));
		game.Run("click ClickCraneButton");
		Assert.Equal((1300, 0, true), (D.currentGold, D.currentBottleVal, Crane.lightSpriteRenderer.sprite == Crane.greenLight));
		game.Run("click ClickCraneButton");   // empty: nothing
		Assert.Equal(1300, D.currentGold);
		WaitFor(game, () => D.currentBottleVal > 0);
	}
}
