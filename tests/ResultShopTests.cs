/*
 * Covers the end of a voyage and the spending around it: the result screen sending fish to the
 * farm and selling, harpoon boxes, the shop and upgrades, gem billing, the free-gem video
 * cooldown, interstitials, the fish book and the review prompt. Play holds helpers shared through
 * using static. New gives a new player's Game in a fresh folder, and other helpers read the shared
 * DataManager, the voyage's GameManager, texts, sprites and the last effect clip. ToSale starts a
 * voyage, writes the catch into GameManager, drains the fuel and opens the sale panel. The tests
 * then click buttons by name and compare gold and gems against a new save's 1000 gold and 5 gems.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Play;

// What the treasure, tutorial, result and shop tests share: a new player's game, a voyage cut short to the result screen, what is shown.
static class Play
{
	/// <summary>
	/// A fresh temporary folder for each call, so no save is shared between tests; the seed is
	/// passed on to Game.
	/// </summary>
	public static Game New(int seed = 1) =>
		new Game(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, SystemLanguage.English, seed);
	public static DataManager D => DataManager.Instance;
	public static GameManager GM => GameObject.Find("GameManager").GetComponent<GameManager>();
	/// <summary>
	/// activeInHierarchy, so an object under a closed panel counts as off; a name that is not found
	/// fails on the null result.
	/// </summary>
	public static bool On(string name) => Engine.Find(name, true).activeInHierarchy;
	public static string Text(string name) => Engine.Find(name, true).GetComponent<Text>().text;
	public static string Sprite(string name) => Engine.Find(name, true).GetComponent<Image>().sprite.name;
	/// <summary>
	/// Name of the last clip played as a one-shot, which tells buyClip from errorClip.
	/// </summary>
	public static string Sfx => SoundManager.Instance.SFXSource.lastOneShot.name;
	/// <summary>
	/// Runs the commands in order and joins their outputs into one string.
	/// </summary>
	public static string Run(Game g, params string[] commands) => string.Concat(commands.Select(g.Run));

	// a voyage whose fuel runs out at once, with the catch given as fish, count pairs; then the sale panel
	public static string ToSale(Game g, params int[] catchPairs)
	{
		// The voyage's GameManager, which receives the catch, exists only after the start.
		string log = g.Run("click StartButton");
		for (int i = 0; i < catchPairs.Length; i += 2)
			GM.catchFishNum[catchPairs[i]] = catchPairs[i + 1];
		// A single unit of fuel runs out within the two-second wait, ending the voyage so that the
		// sale panel can open.
		D.currentFuel = 1;
		return log + Run(g, "wait 2", "click FishSellShopOpen");
	}
}

// Result, treasure boxes, shop, gem store, free gems, interstitial, fish book, review.
public class ResultShopTests
{
	static Game Player()
	{
		var g = New();
		// Marked done so that neither tutorial interrupts the voyage or the result.
		D.resultTutorialEnd = D.attackFishTutorialEnd = true;
		return g;
	}

	[Fact]
	public void ResultSendsFishToTheFarmAndBackThenSellsTheRest()
	{
		var g = Player();
		string log = ToSale(g, 0, 3, 50, 1);
		// Three sardines and one fish 50 total 180; sending one sardine to the farm lowers it by
		// 10, the sardine's price.
		Assert.Equal(("x3", "180"), (Text("Sardine"), Text("totalGoldText")));
		log += g.Run("click SellFishButtonClick0");
		Assert.Equal((1, 2, "170"), (D.FishFarmNum[0], GM.catchFishNum[0], Text("totalGoldText")));
		Assert.StartsWith("Fish on the fish farm (1/10)", Text("totalFishFarmNumText"));
		// Clicked0(Clone) takes that fish back from the farm, restoring the catch and the total.
		log += g.Run("click Clicked0(Clone)");
		Assert.Equal((0, 3, "180"), (D.FishFarmNum[0], GM.catchFishNum[0], Text("totalGoldText")));
		log += g.Run("click SellFish");
		// 1000 starting gold plus the 180 sale, and back to the harbour.
		Assert.Equal(1180, D.currentGold);
		Assert.True(On("StartButton"));
		Assert.DoesNotContain("[exception]", log);
	}

	[Fact]
	public void FullFarmRefusesMoreFishWithTheRedAlert()
	{
		var g = Player();
		// Nine fish already on the farm, one below its capacity of 10.
		D.FishFarmNum[1] = 9;
		ToSale(g, 0, 3);
		g.Run("click SellFishButtonClick0");
		Assert.Contains("<color=#ff0000ff>(10/10)</color>", Text("totalFishFarmNumText"));
		g.Run("click SellFishButtonClick0");
		Assert.Equal((1, 2, "errorClip"), (D.FishFarmNum[0], GM.catchFishNum[0], Sfx));
		// The refused send leaves the counts as they were, plays the error clip and fires RedAlert
		// once.
		Assert.Equal(1, GM.resultFishfarmBGAnim.triggers["RedAlert"]);
	}

	// ship 2 sells for 1.3, ship 8 for 1.5, pet fish 5 for 1.35; the rewarded video doubles all. The bonus is cut to an
	// int from float arithmetic: 100 x (1.3f - 1) = 29.999995 gives 29.
	[Theory]
	[InlineData(0, -1, false, "100", 100)]
	[InlineData(2, -1, false, "100<color=#00ff00ff>(+29)</color>", 129)]
	[InlineData(8, 5, true, "200<color=#00ff00ff>(+170)</color>", 370)]
	public void SaleShowsThePetAndShipBonusesAndTheVideoDoublesIt(int ship, int pet, bool video, string shown, int gold)
	{
		var g = Player();
		D.purchasedShip[ship] = true;
		D.equippedShipNum = ship;
		if (pet >= 0)
		{
			(D.competeFishNum, D.FishFarmNum[pet]) = (pet, 1);
			// Fish 5 is both chosen and on the farm, and the farm is visited before the voyage
			// starts.
			Run(g, "click FishFarmButton", "click GoToIngameScene");
		}
		ToSale(g, 0, 10);
		// In the last case ten sardines sell for 100, ship 8 adds 50 and pet 5 adds 35, 85 in all;
		// the video doubles both to 200 and 170, giving 370.
		Assert.Equal(shown, Text(video ? "totalGold2Text" : "totalGoldText"));
		string log = g.Run(video ? "click SellFishByAd" : "click SellFish");
		Assert.Equal(1000 + gold, D.currentGold);
		Assert.Equal(video, log.Contains("[ads] rewardedVideo shown"));
	}

	// gems for an owned harpoon: boxes caught (GameManager) and bought (NewShopManager) pay differently
	static int Gems(int harpoon, bool bought) => harpoon < 4 ? 1 : harpoon < 8 ? (bought ? 2 : 1) : harpoon < 12 ? (bought ? 5 : 2)
		: harpoon < 18 ? (bought ? 30 : 3) : (bought ? 60 : 5);

	[Fact]
	public void BoxesOpenOneByOneAndAnOwnedHarpoonTurnsIntoGems()
	{
		var g = Player();
		// Every harpoon is owned, so each box turns into gems: by Gems, harpoon 10 pays 2 from a
		// caught box but 5 from a bought one.
		Array.Fill(D.getHarpoon, true);
		// One box each of kinds 101 and 102; they open in that order, matching the ranges 4 to 17
		// and then 12 to 21.
		ToSale(g, 101, 1, 102, 1);
		g.Run("click SellFish");
		foreach (var (lo, hi) in new[] { (4, 17), (12, 21) })
		{
			Assert.True(On("ClickHarpoonBox"));
			int gems = D.currentDiamond;
			g.Run("click ClickHarpoonBox");
			// The harpoon drawn is found by its sprite's name in GameData.HarpoonName.
			int h = Array.IndexOf(GameData.HarpoonName, Sprite("harpoonImage"));
			Assert.InRange(h, lo, hi);
			Assert.Equal((Gems(h, false), "x" + Gems(h, false)), (D.currentDiamond - gems, Text("replaceGemText")));
			g.Run("click GetHarpoonAndReGame");
		}
		Assert.True(On("StartButton"));
		D.currentDiamond = 60;
		Run(g, "click OpenShop", "click Shop_HarpoonBoxButton", "click PurchaseHarpoonBox2", "click ShopClickHarpoonBox");
		int bought = Array.IndexOf(GameData.HarpoonName, Sprite("shopHarpoonImage"));
		// The gems end equal to the reward alone, so box 2 cost exactly the 60 gems given.
		Assert.Equal((Gems(bought, true), "x" + Gems(bought, true)), (D.currentDiamond, Text("shopReplaceGemText")));
	}

	// 4000 draws: every harpoon of the box's range comes out and none other; the common tier has its share
	[Theory]
	[InlineData(100, 1, 11, 3, 0.75)]
	[InlineData(101, 4, 17, 11, 0.88)]
	[InlineData(102, 12, 21, 17, 0.78)]
	[InlineData(99, 0, 0, 0, 1.0)]
	public void BoxOddsStayInTheirRangeAndTiers(int box, int lo, int hi, int commonTop, double common)
	{
		New();
		var shop = GameObject.Find("ShopManager").GetComponent<NewShopManager>();
		// Draws 4000 times straight from the shop's method, without clicks.
		int[] draws = Enumerable.Range(0, 4000).Select(_ => shop.SetHarpoonProbability(box)).ToArray();
		// The distinct draws must be exactly lo to hi: each harpoon of the range at least once and
		// none outside it; box 99 only ever gives harpoon 0.
		Assert.Equal(Enumerable.Range(lo, hi - lo + 1), draws.Distinct().OrderBy(h => h));
		// The share at or below commonTop must be within 0.03 of common, as 75 % of box 100's
		// draws being harpoons 1 to 3.
		Assert.InRange(draws.Count(h => h <= commonTop) / 4000.0, common - 0.03, common + 0.03);
	}

	[Fact]
	public void ShopSellsAShipThatTheInventoryEquipsWithItsFuelAndHarpoon()
	{
		var g = New();
		string log = Run(g, "click OpenShop", "click Shop_UpgradeButton");
		Assert.True(On("shop_upgradeScrollRect") && !On("shop_shipScrollRect"));
		log += Run(g, "click Shop_ShipButton", "click PurchaseShip1");
		// A new save's 1000 gold cannot buy ship 1.
		Assert.Equal((false, "errorClip"), (D.purchasedShip[1], Sfx));
		D.currentGold = 5000;
		D.getHarpoon[3] = true;
		log += Run(g, "click PurchaseShip1", "click InventoryButton", "click ShipInformationOpenAndClose1");
		// 5000 leaves 2000, so ship 1 costs 3000, and its buy button goes once it is owned.
		Assert.Equal((true, 2000, false), (D.purchasedShip[1], D.currentGold, On("PurchaseShip1")));
		Assert.True(On("shipInformation1"));
		log += Run(g, "click ShipInformationOpenAndClose1", "click SwapShip1");
		Assert.False(On("shipInformation1"));
		// Equipping ship 1 fills the tank to its fuel of 140 and sets the static speed and fuel
		// use.
		Assert.Equal((1, 140, 140, 1.7f, 0.3f), (D.equippedShipNum, D.maxFuel, D.currentFuel, GameManager.shipSpeed, GameManager.consumeFuelSpeed));
		log += g.Run("click Inventory_HarpoonButton");
		// Harpoon 2 is not owned, so its equip button refuses the click; harpoon 3 was granted
		// above.
		Assert.Contains("not interactable", g.Run("click SwapHarpoon2"));
		log += Run(g, "click SwapHarpoon3", "click CloseInventoryAndShop");
		Assert.Equal(3, D.equippedHarpoonNum);
		Assert.False(On("ShopAndInventory"));
		// After the shop closes, only the equipped harpoon and ship are instantiated.
		Assert.Equal(new[] { "Harpoon3(Clone)", "Ship1(Clone)" },
			Engine.Objects(false).Select(o => o.name).Where(n => n.EndsWith("(Clone)")).OrderBy(n => n));
		Assert.DoesNotContain("[exception]", log);
	}

	[Theory]
	[InlineData("Shop_ShipButton", "PurchaseShip2", 100000, 49, false)]   // a gem ship
	[InlineData("Shop_ShipButton", "PurchaseShip2", 0, 50, true)]
	[InlineData("Shop_HarpoonBoxButton", "PurchaseHarpoonBox1", 0, 11, false)]
	[InlineData("Shop_HarpoonBoxButton", "PurchaseHarpoonBox1", 0, 12, true)]
	[InlineData("Shop_DiamondButton", "Purchase100Gold", 0, 99, false)]
	[InlineData("Shop_DiamondButton", "Purchase100Gold", 0, 100, true)]
	public void PurchasesNeedTheWholePrice(string tab, string button, int gold, int gems, bool bought)
	{
		var g = New();
		(D.currentGold, D.currentDiamond) = (gold, gems);
		Run(g, "click OpenShop", "click " + tab, "click " + button);
		Assert.Equal(bought ? "buyClip" : "errorClip", Sfx);
		// A purchase counts as made when gold or gems changed; ship 2 needs 50 gems whatever the
		// gold, box 1 needs 12 gems and the gold pack 100 gems.
		Assert.Equal(bought, (D.currentGold, D.currentDiamond) != (gold, gems));
	}

	[Theory]
	[InlineData("PurchaseBottle", 7, 0, 5000)]
	[InlineData("PurchaseFishFarm", 7, 1, 60)]
	[InlineData("PurchaseAttackDamage", 6, 2, 50)]
	public void UpgradesRaiseTheirValueUpToTheMaximum(string button, int levels, int row, int top)
	{
		var g = New();
		// Enough gold for every level, so only the cap stops the clicks.
		D.currentGold = 1000000;
		Run(g, "click OpenShop", "click Shop_UpgradeButton");
		for (int i = 0; i < levels; i++)
			g.Run("click " + button);
		Assert.Equal(top, new[] { D.maxBottleVal, D.maxTotalFishFarmNum, (int)D.tapDamage }[row]);
		Assert.Equal(levels, new[] { D.bottleUpgradeLevel, D.fishFarmUpgradeLevel, D.attackDamageLevel }[row]);
		Assert.Equal("MAX", Text("upgradePriceText" + row));
		Assert.StartsWith("You have reached highest level", Text("shopUpgradeExplanationText" + row));
		int gold = D.currentGold;
		g.Run("click " + button);
		// The click past the top level is refused and charges nothing.
		Assert.Equal((gold, "errorClip"), (D.currentGold, Sfx));
	}

	static string Logged(Game g, params string[] commands)
	{
		// Logging is on only while these commands run, so their output carries [log] lines;
		// finally turns it off even if a command throws.
		Debug.logger.logEnabled = true;
		try { return Run(g, commands); }
		finally { Debug.logger.logEnabled = false; }
	}

	[Fact]
	public void GemPacksGoThroughBillingWhichAnswersUnpaid()
	{
		var g = New();
		g.Run("click OpenShop");
		// Billing declines each diamond pack as PaymentDeclined, and restoring reports no support
		// on Android.
		string log = Logged(g, "click Shop_DiamondButton", "click Buy20Diamond", "click Buy110Diamond", "click Buy240Diamond",
			"click Buy1400Diamond", "click RestorePurchases");
		foreach (string id in new[] { "diamond20", "diamond110", "diamond240", "diamond1400" })
			Assert.Contains($"[log] OnPurchaseFailed: FAIL. Product: '{id}', PurchaseFailureReason: PaymentDeclined", log);
		Assert.Contains("[log] RestorePurchases FAIL. Not supported on this platform. Current = Android", log);
		// Gems remain the 5 of a new save.
		Assert.Equal(5, D.currentDiamond);
	}

	// the test's own store, which answers every purchase paid with a receipt
	class PaidStore : IStoreController, IExtensionProvider
	{
		/// <summary>
		/// Set to the IAPManager, so that each purchase reaches its ProcessPurchase.
		/// </summary>
		public IStoreListener listener;
		/// <summary>
		/// The four product IDs of the gem packs, each consumable, each with a receipt naming
		/// GooglePlay and a plain payload.
		/// </summary>
		public ProductCollection products { get; } = new ProductCollection(new[] { "diamond20", "diamond110", "diamond240", "diamond1400" }
			.Select(id => new Product(new ProductDefinition(id, ProductType.Consumable), true, "{\"Store\":\"GooglePlay\",\"Payload\":\"paid\"}")));
		/// <summary>
		/// Completes the purchase at once, synchronously, and never fails it.
		/// </summary>
		public void InitiatePurchase(Product p) => listener.ProcessPurchase(new PurchaseEventArgs(p));
		/// <summary>
		/// The constraint is an interface, so default is null and no store extension is offered.
		/// </summary>
		public T GetExtension<T>() where T : IStoreExtension => default;
	}

	[Fact]
	public void APaidPurchaseAddsNoGemsWhileItsReceiptCannotBeVerified()
	{
		var g = New();
		var iap = GameObject.Find("IAPManager").GetComponent<IAPManager>();
		var store = new PaidStore { listener = iap };
		// Gives IAPManager the test's store as both controller and extension provider, replacing
		// the one set up when the game started.
		iap.OnInitialized(store, store);
		string log = Logged(g, "click OpenShop", "click Shop_DiamondButton", "click Buy1400Diamond");
		// The receipt does not pass validation, so ProcessPurchase grants nothing.
		Assert.Contains("[log] Invalid receipt, not unlocking content", log);
		Assert.Equal(5, D.currentDiamond);
	}

	static Button Movie => Engine.Find("MovieImage", true).GetComponent<Button>();

	/// <summary>
	/// Formats the remaining cooldown as minutes and two-digit seconds: 109 reads 1:49.
	/// </summary>
	static void AssertTimer() =>
		Assert.Equal(D.movieRestTime / 60 + ":" + (D.movieRestTime % 60).ToString("D2"), Text("timerText"));

	[Fact]
	public void FreeGemVideoGivesTwoGemsAndLocksTheButtonForTwoMinutes()
	{
		var g = New();
		string log = Run(g, "click MovieImage", "click ShowRewardedGemAd");
		Assert.Contains("[ads] rewardedVideo shown", log);
		// 5 plus 2 gems; the success dialog replaces the confirmation.
		Assert.Equal((7, true, false), (D.currentDiamond, On("adSuccessDialog"), On("confirmWatchAd")));
		Run(g, "click CloseGetGemDialog", "wait 10");
		// Ten seconds into a 120-second lock, with a second of slack.
		Assert.InRange(D.movieRestTime, 108, 110);
		AssertTimer();
		Assert.Contains("not interactable", g.Run("click MovieImage"));
		Run(g, "click FishFarmButton", "wait 5", "click GoToIngameScene");
		// The cooldown goes on running during the 5 seconds spent on the farm.
		Assert.InRange(D.movieRestTime, 102, 105);
		AssertTimer();
		Assert.False(Movie.interactable);
		g.Run("wait 105");
		// After 105 more seconds the lock is over, the button works and the free gem panel shows.
		Assert.Equal((0, true, true), (D.movieRestTime, Movie.interactable, On("freeGemPanel")));
	}

	// away and back (pause and resume, or the button hidden and shown again) with the stamp that far in the past:
	// taken off, clamped to 0..1000 s
	[Theory]
	[InlineData(30, false, false)]
	[InlineData(1800, true, false)]
	[InlineData(1800, true, true)]
	public void TimeAwayIsTakenOffTheCooldown(int away, bool unlocked, bool hidden)
	{
		var g = New();
		// In the hidden case the button is deactivated instead of the game being paused, and empty
		// commands take the place of pause and resume.
		Run(g, "click MovieImage", "click ShowRewardedGemAd", "click CloseGetGemDialog", hidden ? "" : "pause");
		Movie.gameObject.SetActive(!hidden);
		int rest = D.movieRestTime;
		// 30 seconds away leaves 90 of 120; 1800 is cut to 1000, which still clears the whole
		// cooldown.
		PlayerPrefs.SetString("AdsTime", DateTime.Now.AddSeconds(-away).ToBinary().ToString());
		Movie.gameObject.SetActive(true);
		g.Run(hidden ? "" : "resume");
		Assert.Equal((unlocked, unlocked), (On("freeGemPanel"), !Engine.Find("timerText", true).GetComponent<Text>().enabled));
		// The remaining time is rest minus the time away, never below 0, with one second of slack.
		Assert.InRange(D.movieRestTime, Math.Max(rest - away - 1, 0), Math.Max(rest - away, 0));
		Assert.Equal(unlocked, Movie.interactable);
		if (!unlocked)
			AssertTimer();
	}

	// plays counted at the voyage's end: from the fourth every other one up to 15, then every one
	[Theory]
	[InlineData(3, false)]
	[InlineData(4, true)]
	[InlineData(5, false)]
	[InlineData(16, true)]
	public void InterstitialShowsAfterPlaysAsTheScheduleSays(int plays, bool shown)
	{
		var g = Player();
		// One below the plays wanted, because the sale adds one.
		D.playNum = plays - 1;
		ToSale(g);
		string log = g.Run("click SellFish");
		Assert.Equal(plays, D.playNum);
		Assert.Equal(shown, log.Contains("[ads] interstitial shown"));
	}

	[Fact]
	public void FishBookPausesAVoyageAndShowsEntriesByWhatWasCaught()
	{
		var g = Player();
		// Only fish 50 counts as caught, so fish 51 stays locked.
		D.unlockBook[50] = true;
		g.Run("click StartButton");
		float scale = Time.timeScale;
		g.Run("click OpenFishBook");
		Assert.Equal((0f, true, false), (Time.timeScale, On("fishList0"), On("fishList2")));
		float distance = GM.moveDistance;
		Run(g, "wait 2", "click SelectFishLevelTap2");
		// Two seconds with the book open move the ship nowhere; tab 2 lists fish 50 and 51.
		Assert.Equal((distance, false, true), (GM.moveDistance, On("fishList0"), On("fishList2")));
		Assert.Equal((false, "Goldfish"), (On("lockImage50"), Sprite("fishImage50")));
		Assert.Equal((true, "Golden Carp (locked)"), (On("lockImage51"), Sprite("fishImage51")));
		// Prices come from the GameData arrays at fish 50's position in GameData.Fish.
		int j = Array.IndexOf(GameData.Fish, 50);
		Assert.Equal(("" + GameData.FishPrice[j], "" + GameData.FarmGold[j]), (Text("fishSellPriceText50"), Text("fishProducePriceText50")));
		g.Run("click OnlyCloseFishBook");
		Assert.Equal((false, scale), (On("fishBook"), Time.timeScale));
		Run(g, "click OpenFishBook", "click OpenFishBook");   // the same button closes it
		Assert.Equal((false, scale), (On("fishBook"), Time.timeScale));
	}

	[Fact]
	public void SixthPlayAsksForAReviewAndYesGivesFiveGemsOnce()
	{
		var g = Player();
		// The sale below makes the sixth play.
		D.playNum = 5;
		ToSale(g);
		g.Run("click SellFish");
		Assert.True(On("reviewPanel"));
		int gems = D.currentDiamond;
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", g.Run("click YesReviewGame"));
		g.Run("wait 1");
		// A second later five gems are added and the success panel replaces the review panel.
		Assert.Equal((gems + 5, true, false), (D.currentDiamond, On("successReviewPanel"), On("reviewPanel")));
		Run(g, "click ConfirmReviewAchieve", "click FishFarmButton", "click GoToIngameScene");
		// After a farm visit and return, playNum is still 6, no second review panel appears and no
		// gems are added.
		Assert.Equal((6, false, gems + 5), (D.playNum, On("reviewPanel"), D.currentDiamond));
	}
}
