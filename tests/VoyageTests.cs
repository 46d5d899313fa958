using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// A voyage from the Start button to the result panel, through the host's scene 0 (ship 0: 120 fuel, a unit
// every 0.3 s, 1.5 m/s; harpoon 0), then the rules they rest on: fuel, score, booster offer, skill cooldowns.
public class VoyageTests
{
	static DataManager D => DataManager.Instance;
	static GameManager GM => GameObject.Find("GameManager").GetComponent<GameManager>();
	static Spawner Spawner => GameObject.Find("Spawner").GetComponent<Spawner>();
	static Transform Harpoon => GameObject.FindGameObjectWithTag("Harpoon").transform;
	static string[] Clones => Engine.Objects(false).Where(o => o.name.EndsWith("(Clone)")).Select(o => o.name).ToArray();

	// a player past the attack fish tutorial, with what `save` puts in the game's save file loaded by a new game
	static Game Player(Action<DataManager> save = null)
	{
		string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		var game = new Game(dir);
		if (save != null)
		{
			save(D);
			SaveAndLoad.Instance.Save();
			game = new Game(dir);
		}
		D.attackFishTutorialEnd = true;
		return game;
	}

	// one of the spawner's templates, d units ahead of the swinging harpoon
	static GameObject Ahead(GameObject template, float d) =>
		Object.Instantiate(template, Harpoon.position + Harpoon.rotation * Vector3.left * d, Quaternion.identity);

	[Fact]
	public void VoyageBurnsFuelGainsDistanceAndSpawnsByDistance()
	{
		var g = Player();
		Assert.DoesNotContain("[exception]", g.Run("click StartButton") + g.Run("wait 6"));
		Assert.InRange(D.currentFuel, 99, 101);
		Assert.Equal(D.currentFuel + "/120", GM.currentFuelText.text);
		Assert.InRange(GM.moveDistance, 8.5f, 9.5f);
		Assert.Equal(900, GM.scoreValue);
		Assert.Equal(1.01f, Time.timeScale, 4);
		Assert.Equal(new[] { "Ship0(Clone)", "Harpoon0(Clone)", "Jellyfish(Clone)" }, Clones.Distinct());   // under 8 m
		GameObject fish = GameObject.Find("Jellyfish(Clone)");
		float x = fish.transform.position.x;
		g.Run("wait 2");
		Assert.InRange(fish.transform.position.x, x - 5, x - 4);
		g.Run("wait 22");
		Assert.Contains("Goldfish(Clone)", Clones);
		Assert.Contains("Seaweed(Clone)", Clones);
	}

	// a spawner whose basic fish start at 6 m is asked for them 2 s before the ship gets there: it asks again until then
	[Fact]
	public void FishAskedForBeforeTheirFirstDistanceComeOnceItIsReached()
	{
		var g = Player();
		Action<int> build = Engine.BuildScene;
		Engine.BuildScene = n => { build(n); if (n == 0) Spawner.basicFishSpawnDistance[0] = 6; };
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
		g.Run("");   // the frame that loads it
		g.Run("click StartButton");
		g.Run("wait 10");
		Assert.Contains("Jellyfish(Clone)", Clones);
	}

	[Fact]
	public void HarpoonDragsBackAHeavyCatchFasterWhenTapped()
	{
		var g = Player();
		g.Run("click StartButton");
		Ahead(Spawner.bigFish[0], 6f);   // Tuna, item 70: fuel +20, score +60, weight 1
		g.Run("click ShootButton");
		g.Run("wait 0.5");
		Assert.True(GM.touchButton.activeSelf);
		Vector3 p0 = Harpoon.position;
		g.Run("wait 0.1");   // 7 frames
		Vector3 p1 = Harpoon.position;
		g.Run("click TouchButton");   // 3 frames
		Assert.True((Harpoon.position - p1).magnitude > (p1 - p0).magnitude);
		int score = GM.scoreValue;
		g.Run("wait 1");
		Assert.Equal(1, GM.totalCatchFishNum);
		Assert.Equal(1, GM.catchFishNum[70]);
		Assert.Equal("+20", GameObject.Find("FuelText").GetComponent<Text>().text);
		Assert.Equal("+60", GameObject.Find("ScoreText").GetComponent<Text>().text);
		Assert.InRange(GM.scoreValue - score, 60, 210);
		Assert.InRange(D.currentFuel, 114, 120);   // +20 capped at the tank, then burnt
		Assert.True(GM.shootButton.activeSelf);
	}

	[Fact]
	public void HazardsBiteInkStickAndPoison()
	{
		var g = Player();
		g.Run("click StartButton");
		var bite = Object.Instantiate(Spawner.attackFish[0], Spawner.spawnRight[3].position, Quaternion.identity);   // 8 damage
		var octopus = Object.Instantiate(Spawner.octopus[0], Spawner.spawnRight[2].position, Quaternion.identity);
		int drop = 0;
		for (int i = 0; i < 150 && bite != null; i++)
		{
			int fuel = D.currentFuel;
			g.Run("wait 0.02");
			drop = Math.Max(drop, fuel - D.currentFuel);
		}
		Assert.InRange(drop, 8, 9);
		Assert.Equal("-8", GameObject.Find("FuelText").GetComponent<Text>().text);

		var tapped = Object.Instantiate(Spawner.attackFish[0], Spawner.spawnRight[3].position, Quaternion.identity);   // 20 hp
		g.Run("touch Barracuda(Clone)");
		Assert.True(tapped != null);
		Assert.Equal("-10", GameObject.Find("DamageText").GetComponent<Text>().text);
		g.Run("touch Barracuda(Clone)");
		Assert.True(tapped == null);

		GameObject weed = Ahead(Spawner.seaweed[0], 3f);
		g.Run("click ShootButton");
		g.Run("wait 0.3");
		Assert.Equal(Harpoon, weed.transform.parent);
		Assert.True(Harpoon.GetComponent<HarpoonController>().notRotate);
		g.Run("wait 2");
		Assert.True(weed == null);
		Assert.True(octopus == null);
		Assert.Equal(1, GameObject.Find("BlackStorm").GetComponent<ParticleSystem>().plays);

		Ahead(Spawner.poision[0], 3f);   // item 104: fuel -8, score -20
		g.Run("click ShootButton");
		g.Run("wait 1");
		Assert.Equal(1, GM.catchFishNum[104]);
		Assert.Equal("-8", GameObject.Find("FuelText").GetComponent<Text>().text);
		Assert.Equal("-20", GameObject.Find("ScoreText").GetComponent<Text>().text);
	}

	// a harpoon does what its inventory text says: breaks rocks, passes through fish, catches fish on the way back, aims
	[Theory]
	[InlineData(8)]   // "-It can destroy rocks"
	[InlineData(1)]   // "-It penetrates the fish"
	[InlineData(2)]   // "-Can catch fish when you pull"
	public void HarpoonsBreakRocksPierceAndCatchOnThePullAsTheirTextsSay(int harpoon)
	{
		var g = Player(d => { d.getHarpoon[harpoon] = true; d.equippedHarpoonNum = harpoon; });
		string text = GameObject.Find("ShopManager").GetComponent<ShopTranslate>().harpoonInventoryExplanationText[harpoon].text;
		bool breaks = text.Contains("destroy rocks"), pierces = text.Contains("penetrates"), pulls = text.Contains("when you pull");
		var h = Harpoon.GetComponent<HarpoonController>();
		void Until(Func<bool> done) { for (int i = 0; i < 100 && !done(); i++) g.Run("wait 0.02"); Assert.True(done()); }
		Assert.Equal(text.Contains("line of sight"), GameObject.Find("HarpoonLine") != null);
		g.Run("click StartButton");
		Ahead(Spawner.stone[0], 3f);   // item 109, weight 1: a heavy catch unless broken
		g.Run("click ShootButton");
		Until(() => h.returnPos);
		g.Run("wait 0.02");
		Assert.Equal(!breaks, GM.touchButton.activeSelf);
		Assert.Equal(breaks ? 1 : 0, GameObject.Find("RockBrokenEffect").GetComponent<ParticleSystem>().plays);
		Until(() => !h.returnPos);
		Assert.Equal(1, GM.catchFishNum[109]);

		g.Run("wait 0.3");   // reloaded
		Ahead(Spawner.basicFish[1], 2f);
		g.Run("click ShootButton");
		Until(() => h.pickedItem.Count > 0);
		Ahead(Spawner.basicFish[1], 1f);   // further on
		Until(() => h.returnPos);
		Ahead(Spawner.basicFish[1], -1f);   // on the way back
		Until(() => !h.returnPos);
		Assert.Equal(1 + (pierces ? 1 : 0) + (pulls ? 1 : 0), GM.totalCatchFishNum);
	}

	[Theory]
	[InlineData(1, 200f)]
	[InlineData(2, 400f)]
	public void BoosterRunsTheShipAheadForGoldOrGems(int level, float distance)
	{
		var g = Player();
		D.firstTutorialEnd = true;
		D.bestDistance = 450;
		D.currentGold = 25000;
		D.currentDiamond = 5;
		g.Run("click StartButton");
		g.Run("wait 1");
		g.Run("click PurchaseBooster" + level);
		Assert.Equal(level == 1 ? 5000 : 25000, D.currentGold);
		Assert.Equal(level == 1 ? 5 : 2, D.currentDiamond);
		Assert.True(GameManager.booster);
		Assert.Equal(40f, Time.timeScale);   // 60 m/s
		g.Run("wait 8");
		Assert.False(GameManager.booster);
		Assert.True(Time.timeScale < 2);
		Assert.InRange(GM.moveDistance, distance, distance + 20);
		Assert.Equal(level == 2, GM.distanceAnimText.text == "400m");
	}

	[Fact]
	public void SpeedButtonDoublesTheTimeScaleAndBack()
	{
		var g = Player();
		Assert.Contains("SpeedChange is not shown", g.Run("click SpeedChange"));
		g.Run("click StartButton");
		g.Run("click SpeedChange");
		Assert.Equal(2f, Time.timeScale);
		g.Run("wait 4");
		float doubled = Time.timeScale;
		Assert.True(doubled > 2);
		g.Run("click SpeedChange");
		Assert.Equal(doubled / 2, Time.timeScale, 4);
	}

	[Theory]
	[InlineData(58, 85f)]   // whale
	[InlineData(57, 20f)]   // shield, 3 s
	[InlineData(76, 30f)]   // a shoal of fish
	[InlineData(56, 14f)]   // hazards flee
	public void PetSkillWorksOnceThenCoolsDown(int pet, float coolTime)
	{
		var g = Player(d => { d.competeFishNum = pet; d.purchasedShip[15] = true; d.equippedShipNum = 15; });   // 700 fuel
		Assert.Contains("SkillButton is not shown", g.Run("click SkillButton"));
		g.Run("click StartButton");
		Assert.NotNull(GameObject.Find("PetFish(Clone)"));
		GameObject rock = Object.Instantiate(Spawner.stone[0], Spawner.spawnRight[3].position, Quaternion.identity);
		int fuel = D.currentFuel;
		g.Run("click SkillButton");
		g.Run("wait 1");
		if (pet == 58)
			Assert.NotNull(GameObject.Find("Whale(Clone)"));
		if (pet == 57)
			Assert.True(PetFishController.invincible && D.currentFuel == fuel);
		if (pet == 76)
			Assert.Contains(Clones, n => n.StartsWith("FishSet"));
		Assert.Equal(pet == 56, rock == null);
		Assert.Contains("SkillButton is not interactable", g.Run("click SkillButton"));
		g.Run("wait " + coolTime * 0.9f);   // the time scale rises meanwhile
		Assert.False(PetFishController.invincible);
		Assert.False(GM.skillButton.GetComponent<Button>().interactable);
		g.Run("wait " + coolTime * 0.1f);
		Assert.True(GM.skillButton.GetComponent<Button>().interactable);
	}

	[Theory]
	[InlineData(1)]    // harpoon size x1.4
	[InlineData(5)]    // sell price x1.35
	[InlineData(4)]    // 2 fuel every 10 s, through HealingHeart
	[InlineData(80)]   // catches a fish now and then
	public void PetPassivesApply(int pet)
	{
		var g = Player(d => d.competeFishNum = pet);
		g.Run("click StartButton");
		g.Run("wait 30");
		Assert.Equal(pet == 1 ? 1.4f : 1f, Harpoon.localScale.x);
		Assert.Equal(pet == 5 ? 1.35f : 1f, GM.buff_increaseSellPrice);
		Assert.Equal(pet == 80, GM.totalCatchFishNum > 0);
		if (pet != 80)
			Assert.Equal(pet == 4 ? "+2" : "", GameObject.Find("FuelText").GetComponent<Text>().text);
	}

	[Fact]
	public void EmptyTankEndsTheVoyageWithResultsRecordsAndAchievements()
	{
		var g = Player();
		g.Run("click StartButton");
		Ahead(Spawner.goldFish[0], 3f);   // Goldfish, item 50: the first achievement, 3 gems
		g.Run("click ShootButton");
		g.Run("wait 45");
		Assert.True(GameManager.gameEnd);
		Assert.Equal(0, D.currentFuel);
		Assert.True(GM.result_scorePanel.activeSelf);
		Assert.Equal("1", GM.result_fishNumText.text);
		Assert.Equal("0", GM.result_boxNumText.text);
		Assert.Equal(GM.scoreValue.ToString(), GM.scoreResultText.text);
		Assert.Equal(GM.scoreValue, D.bestScore);
		Assert.Equal(GM.moveDistance, D.bestDistance);
		Assert.True(D.unlockBook[50]);
		Assert.Equal(1, D.playNum);
		g.Run("click FishSellShopOpen");
		g.Run("click SellFish");   // back to the harbour, where the achievement is granted
		Assert.False(GameManager.gameEnd);
		Assert.True(D.achievementSuccess[0]);
		Assert.Equal(8, D.currentDiamond);
	}

	// rules: a point a metre past 600 m on top of 100 a second per m/s of speed; a special fuel at 30 or less; the booster offer
	[Fact]
	public void ScoreGainsAPointAMetrePastSixHundredMetres()
	{
		var g = Player();
		g.Run("click StartButton");
		g.Run("wait 0.94");
		int score = GM.scoreValue;
		GM.moveDistance = 700;
		g.Run("wait 1");
		Assert.InRange(GM.scoreValue - score, 250, 252);
	}

	[Fact]
	public void SpecialFuelSpawnsOnceAtLowFuel()
	{
		var g = Player();
		g.Run("click StartButton");
		D.currentFuel = 31;
		g.Run("wait 1");
		Vector3 special = Spawner.spawnRight[5].position;
		Assert.Single(Engine.Objects(false), o => o.name == "Fuel(Clone)" && o.transform.position.y == special.y);
	}

	[Theory]
	[InlineData(20000, 0, 200f, true, true, false)]
	[InlineData(20000, 2, 450f, true, true, false)]
	[InlineData(19999, 3, 400f, true, false, true)]
	[InlineData(20000, 3, 400f, true, true, true)]
	[InlineData(20000, 3, 199f, true, false, false)]
	[InlineData(90000, 9, 900f, false, false, false)]
	public void BoosterIsOfferedByGoldGemsAndBestDistance(int gold, int gems, float best, bool tutorialDone, bool level1, bool level2)
	{
		var g = Player();
		D.currentGold = gold;
		D.currentDiamond = gems;
		D.bestDistance = best;
		D.firstTutorialEnd = tutorialDone;
		g.Run("click StartButton");
		g.Run("wait 1");
		Assert.Equal(level1 || level2, GM.boosterPanel.activeSelf);
		Assert.Equal(level1, GM.boosterPanel.activeSelf && GM.level1Booster.activeSelf);
		Assert.Equal(level2, GM.boosterPanel.activeSelf && GM.level2Booster.activeSelf);
		g.Run("wait 8");
		Assert.False(GM.boosterPanel.activeSelf);
	}
}
