/*
 * Builds scene 0 from code: Build makes GameManager's UI by hand, lets Inspector.Fill fill the
 * fields it leaves empty, then hands off to BuildSpawner, BuildTutorial and BuildScenery, which
 * wire Spawner, the tutorial and the scenery to what Build created. The ship, harpoon, fish,
 * hazard, pet fish and farm slot templates are kept in static fields and made only when missing,
 * so a second Build reuses them and the spawn tables keep pointing at the same prefabs. Fish()
 * fills both the fish array and hazards in one call, so BuildSpawner must call it before it reads
 * hazards. Every number and name comes from GameData, keyed by item number or by index into its
 * parallel arrays.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	// Scene 0, the harbour and the voyage: GameManager with its UI, Spawner and TreasureSpawner, the tutorial, the effects
	// and marks the scripts find by name or tag, the scenery, and the ship, harpoon, fish, hazard, box, pet fish and whale
	// templates. Layout (world units, camera at the origin): sea surface y 0, the ship at (-4, 0.5) with the harpoon
	// hanging at (-4, 0) and swinging under it; fish come in from x 11 along seven rows (y -1 down to -5.8) and leave at the
	// Outbound bar (x -16); the Hazard bars (sea floor y -7, sides x ±10) send a missed harpoon back.
	public static class Scene0
	{
		/// <summary>
		/// The ship and the harpoon share x -4; the harpoon hangs 0.5 below the ship. The spawn
		/// points made in Build use these values.
		/// </summary>
		public static readonly Vector3 ShipPos = new Vector3(-4f, 0.5f, 0f), HarpoonPos = new Vector3(-4f, 0f, 0f);

		public static void Build()
		{
			// Run first, so that the Engine.Find lookups below can see what these builds create.
			// Where a lookup finds nothing, OpenShop, OpenInventory and MovieImage are made here
			// instead.
			Singletons.Build();
			Common.Build(0);

			GameObject gmObj = Inspector.Obj("GameManager");
			var gm = gmObj.AddComponent<GameManager>();
			Transform ui = gmObj.transform;

			// harbour and voyage top bars
			gm.main_TopUI = Inspector.Obj("main_TopUI", ui);
			// Each Label is a child named after the field it is stored in, just as Inspector.Fill
			// would name it.
			gm.main_fuelText = Inspector.Label("main_fuelText", gm.main_TopUI.transform);
			gm.ingame_TopUI = Inspector.Obj("ingame_TopUI", ui);
			Transform top = gm.ingame_TopUI.transform;
			gm.ingame_fishNumText = Inspector.Label("ingame_fishNumText", top);
			gm.ingame_scoreText = Inspector.Label("ingame_scoreText", top);
			gm.distanceText = Inspector.Label("distanceText", top);
			gm.currentFuelText = Inspector.Label("currentFuelText", top);
			gm.FuelGuage = Inspector.Obj("FuelGuage", top).AddComponent<Image>();
			gm.boxUI = Inspector.Obj("boxUI", top);
			gm.boxText = Inspector.Label("boxText", gm.boxUI.transform);
			// Both the box counter and the whole voyage bar start hidden, since the scene opens in
			// the harbour.
			gm.boxUI.SetActive(false);
			gm.ingame_TopUI.SetActive(false);

			// pop-up figures after a catch (FuelText, ScoreText) and the milestone banner
			gm.getItemTextSetAnim = Inspector.Obj("GetItemTextSet", ui).AddComponent<Animator>();
			// These two labels are kept in no field. They can only be reached through the
			// animator's children, by their names.
			Inspector.Label("FuelText", gm.getItemTextSetAnim.transform);
			Inspector.Label("ScoreText", gm.getItemTextSetAnim.transform);
			gm.distanceAnim = Inspector.Obj("DistanceAnim", ui).AddComponent<Animator>();
			gm.distanceAnimText = Inspector.Label("distanceAnimText", gm.distanceAnim.transform);

			// buttons of the harbour and the voyage
			GameObject spawnerObj = Inspector.Obj("Spawner");
			var spawner = spawnerObj.AddComponent<Spawner>();
			var treasure = spawnerObj.AddComponent<TreasureSpawner>();
			// One click runs the three GameStart handlers in the order given: the GameManager
			// first, then the fish Spawner, then the TreasureSpawner.
			gm.startButton = Inspector.Button("StartButton", ui, gm.GameStart, spawner.GameStart, treasure.GameStart);
			gm.shootButton = Inspector.Button("ShootButton", ui, gm.ClickShootButton);
			gm.shootButton.SetActive(false);
			gm.touchButton = Inspector.Button("TouchButton", ui, gm.IncreaseStrength);
			gm.touchButton.SetActive(false);
			gm.fishFarmButton = Inspector.Button("FishFarmButton", ui, gm.GoToFishFarm);
			// Only the Image is stored. speedSprite gets two empty slots here, and Fill at the end
			// of Build puts a blank sprite in each.
			gm.changeSpeed = Inspector.Button("SpeedChange", ui, gm.SpeedChange).GetComponent<Image>();
			gm.changeSpeed.enabled = false;
			gm.speedSprite = new Sprite[2];
			Inspector.Button("BoosterButton", ui, gm.BoosterButton);
			var shop = Engine.Find("ShopManager", true)?.GetComponent<NewShopManager>();
			if (shop != null)
				shop.gameManager = gmObj;
			// An OpenShop or OpenInventory button that already exists is reused. A new one is made
			// only when the lookup returns null, and it is wired to the shop found above.
			gm.shopButton = Engine.Find("OpenShop", true) ?? Inspector.Button("OpenShop", ui, shop.OpenShop);
			gm.invenButton = Engine.Find("OpenInventory", true) ?? Inspector.Button("OpenInventory", ui, shop.OpenInventory);
			gm.movieImage = Engine.Find("MovieImage", true) ?? Inspector.Obj("MovieImage", ui);

			// the pet fish's skill button and effects (PetFishController finds them by name)
			gm.skillButton = Inspector.Button("SkillButton", ui);
			gm.skillButton.GetComponent<Image>().enabled = false;
			foreach (string n in new[] { "SkillBGImage", "SkillImage", "CoolTimeImage" })
				Inspector.Obj(n, gm.skillButton.transform).AddComponent<Image>().enabled = false;
			Inspector.Obj("passive", ui).AddComponent<Animator>().enabled = false;
			var heartAnim = Inspector.Obj("HeartAnim", ui).AddComponent<Animator>();
			// The Heart trigger on this animator sends HealingHeart to the GameManager.
			heartAnim.OnTrigger("Heart", () => gm.SendMessage("HealingHeart"));
			foreach (string n in new[] { "bubble", "attackFishBite", "fishfood", "SpeakerEffect", "ShieldEffect", "TapAttack",
				"RockBrokenEffect", "PoisionEffect", "snapEffect", "BlackStorm" })
				Inspector.Obj(n).AddComponent<ParticleSystem>();
			// These two objects carry a tag as well as a name, so code that searches by tag can
			// find them.
			Inspector.Obj("HeartParticle", null, "Heart").AddComponent<ParticleSystem>();
			Inspector.Obj("AttackParticle", null, "AttackParticle").AddComponent<ParticleSystem>();
			GameObject worldCanvas = Inspector.Obj("WorldCanvas");
			worldCanvas.AddComponent<RectTransform>();
			GameObject damage = Inspector.Obj("DamageText", worldCanvas.transform);
			damage.AddComponent<Text>();
			damage.AddComponent<Animator>();

			// booster
			gm.boosterPanel = Inspector.Obj("boosterPanel", ui);
			gm.boosterPanel.AddComponent<Animator>();
			// Each lambda passes a fixed level, so the two buttons differ only in the 1 or 2 they
			// hand to PurchaseBooster.
			gm.level1Booster = Inspector.Button("PurchaseBooster1", gm.boosterPanel.transform, () => gm.PurchaseBooster(1));
			gm.level2Booster = Inspector.Button("PurchaseBooster2", gm.boosterPanel.transform, () => gm.PurchaseBooster(2));
			gm.boosterPanel.SetActive(false);
			gm.boosterLineParticle = Inspector.Obj("boosterLineParticle");
			gm.boosterFireParticle = Inspector.Obj("boosterFireParticle");
			gm.boosterLineParticle.SetActive(false);
			gm.boosterFireParticle.SetActive(false);
			Place("BoosterPos", null, new Vector3(-5.5f, 0.5f, 0f));

			// result: score panel, then the sale/farm panel, then the treasure box panel
			var translate = Inspector.Obj("MainSceneTranslate").AddComponent<MainSceneTranslate>();
			gm.result_scorePanel = Inspector.Obj("result_scorePanel", ui);
			Transform score = gm.result_scorePanel.transform;
			gm.scoreResultText = Inspector.Label("scoreResultText", score);
			gm.resultDistanceText = Inspector.Label("resultDistanceText", score);
			gm.result_fishNumText = Inspector.Label("result_fishNumText", score);
			gm.result_boxNumText = Inspector.Label("result_boxNumText", score);
			gm.newRecordImage = Inspector.Obj("newRecordImage", score);
			gm.newRecordImage.SetActive(false);
			translate.resultFishText = Inspector.Label("resultFishText", score);
			translate.resultBoxText = Inspector.Label("resultBoxText", score);
			translate.resultRankText = Inspector.Label("resultRankText", score);
			// The confirm label sits inside the FishSellShopOpen button. Text on the score panel
			// is set through translate, while the figures are set through gm.
			translate.resultConfirmText = Inspector.Label("resultConfirmText", Inspector.Button("FishSellShopOpen", score, gm.FishSellShopOpen).transform);
			gm.result_scorePanel.SetActive(false);

			gm.resultPanel = Inspector.Obj("resultPanel", ui);
			Transform result = gm.resultPanel.transform;
			gm.sellFishSet = Inspector.Obj("sellFishSet", result).AddComponent<RectTransform>();
			gm.farmFishSet = Inspector.Obj("farmFishSet", result).AddComponent<RectTransform>();
			// The sibling helper sits on sellFishSet, and its two buttons move that set to the
			// first or the last place among its siblings.
			var sibling = gm.sellFishSet.gameObject.AddComponent<Result_ChangeSibiling>();
			Inspector.Button("SetFirstSibiling", result, sibling.SetFirstSibiling);
			Inspector.Button("SetLastSibiling", result, sibling.SetLastSibiling);
			gm.resultFarmFishSet = gm.farmFishSet.transform;
			// Both arrays have ItemCount slots and are indexed by item number, not by position in
			// GameData.Fish. For example, sellFish[28] is the Pufferfish button, and slots with no
			// fish number stay null.
			var sellFish = new GameObject[GameData.ItemCount];
			var sellCount = new Text[GameData.ItemCount];
			for (int i = 0; i < GameData.Fish.Length; i++)
			{
				// n is declared inside the loop body, so each lambda captures its own k. Button 28
				// always calls SellFishButtonClick(28).
				int n = GameData.Fish[i], k = n;
				sellFish[n] = Inspector.Button("SellFishButtonClick" + n, gm.sellFishSet.transform, () => gm.SellFishButtonClick(k));
				// The count label is named after the fish; GameData.FishName[i] is the name that
				// sits at the same index as item number n.
				sellCount[n] = Inspector.Label(GameData.FishName[i], sellFish[n].transform);
				sellFish[n].SetActive(false);
			}
			gm.totalFishFarmNumText = Inspector.Label("totalFishFarmNumText", result);
			gm.totalGoldText = Inspector.Label("totalGoldText", result);
			gm.totalGold2Text = Inspector.Label("totalGold2Text", result);
			gm.resultFishfarmBGAnim = Inspector.Obj("resultFishfarmBGAnim", result).AddComponent<Animator>();
			translate.sellButtonText = Inspector.Label("sellButtonText", Inspector.Button("SellFish", result, gm.SellFish).transform);
			Inspector.Button("SellFishByAd", result, gm.SellFishByAd);
			translate.fishShopTopText = Inspector.Label("fishShopTopText", result);
			var book = Engine.Find("FishBookManager", true)?.GetComponent<FishBookManager>();
			// book is read when the button is clicked, not when the button is built.
			gm.result_fishbookButton = Inspector.Button("result_fishbookButton", result, () => book.OpenFishBook());
			gm.result_fishbookButton.SetActive(false);
			gm.resultPanel.SetActive(false);

			gm.resultHarpoon = Inspector.Obj("resultHarpoon", ui);
			Transform box = gm.resultHarpoon.transform;
			gm.box_backEffect = Inspector.Button("ClickHarpoonBox", box, gm.ClickHarpoonBox);
			gm.box_backEffect.AddComponent<Animator>();
			gm.box_backEffect.AddComponent<ShakeHarpoonBox>();
			gm.boxImage = Inspector.Obj("boxImage", box).AddComponent<Image>();
			// Three empty slots, one per treasure box kind, which Fill at the end of Build fills
			// with blank sprites.
			gm.boxSprite = new Sprite[3];
			gm.harpoonImage = Inspector.Obj("harpoonImage", box);
			gm.harpoonImage.AddComponent<Image>();
			gm.harpoonImage.SetActive(false);
			gm.harpoonSprite = new Sprite[GameData.HarpoonCount];
			// These sprites are made here and carry harpoon names, so Fill, which only fills null
			// slots, leaves them as they are.
			for (int i = 0; i < GameData.HarpoonCount; i++)
				gm.harpoonSprite[i] = new Sprite { name = GameData.HarpoonName[i] };
			gm.result_harpoon_effect_first = Inspector.Obj("result_harpoon_effect_first", box);
			gm.result_harpoon_effect_already = Inspector.Obj("result_harpoon_effect_already", box);
			gm.replaceGemText = Inspector.Label("replaceGemText", gm.result_harpoon_effect_already.transform);
			translate.alreadyPossessHarpoonText = Inspector.Label("alreadyPossessHarpoonText", gm.result_harpoon_effect_already.transform);
			gm.result_harpoon_confirmButton = Inspector.Button("GetHarpoonAndReGame", box, gm.GetHarpoonAndReGame);
			gm.harpoonAcceptText = Inspector.Label("harpoonAcceptText", gm.result_harpoon_confirmButton.transform);
			// All four start hidden, and the box panel itself is among them.
			foreach (GameObject g in new[] { gm.result_harpoon_effect_first, gm.result_harpoon_effect_already, gm.result_harpoon_confirmButton, gm.resultHarpoon })
				g.SetActive(false);

			gm.loadingPanel = Inspector.Obj("loadingPanel", ui);
			gm.loadingPanel.SetActive(false);

			// review prompt (sixth play)
			gm.reviewPanel = Inspector.Obj("reviewPanel", ui);
			translate.reviewExplanationText = Inspector.Label("reviewExplanationText", gm.reviewPanel.transform);
			translate.yesReviewText = Inspector.Label("yesReviewText", Inspector.Button("YesReviewGame", gm.reviewPanel.transform, gm.YesReviewGame).transform);
			translate.noReviewText = Inspector.Label("noReviewText", Inspector.Button("NoReviewGame", gm.reviewPanel.transform, () => gm.reviewPanel.SetActive(false)).transform);
			gm.successReviewPanel = Inspector.Obj("successReviewPanel", ui);
			translate.reviewAchieveGemText = Inspector.Label("reviewAchieveGemText", gm.successReviewPanel.transform);
			translate.confirmReviewAchieveText = Inspector.Label("confirmReviewAchieveText",
				Inspector.Button("ConfirmReviewAchieve", gm.successReviewPanel.transform, () => gm.successReviewPanel.SetActive(false)).transform);
			gm.reviewPanel.SetActive(false);
			gm.successReviewPanel.SetActive(false);

			// weather effects, prefabs, spawn points
			gm.snow = Inspector.Obj("snow").AddComponent<ParticleSystem>();
			gm.fallingLeafs = Inspector.Obj("fallingLeafs").AddComponent<ParticleSystem>();
			// The template builders return their cached arrays when these already exist, so a
			// second Build hands gm the same prefabs.
			gm.shipPrefabs = Ships();
			gm.harpoon = Harpoons();
			gm.petFish = PetFish();
			gm.shipSpawnPoint = Place("shipSpawnPoint", null, ShipPos);
			gm.harpoonSpawnPoint = Place("harpoonSpawnPoint", null, HarpoonPos);
			// Player_SpawnPoint is a bare marker at the ship's position, kept in no field and
			// found by name.
			Place("Player_SpawnPoint", null, ShipPos);
			Place("DisappearPos", null, new Vector3(-15f, 2f, 0f));
			// Fill runs after every hand-made field is set and only fills fields that are still
			// null. Sprite and AudioClip fields get blanks; fields of the scene-object types get
			// new children.
			Inspector.Fill(gm);
			// the arrays by item number after Fill, which would fill their empty slots
			gm.resultSellFish = sellFish;
			gm.resultSellFishCountText = sellCount;
			// The farm slots are templates cached across builds, like the ships and harpoons.
			gm.resultFarmFish = FarmSlots();
			gm.petFishSprite = new Sprite[GameData.ItemCount];
			// The sprites are keyed by item number, so petFishSprite[83] is named Shark and
			// non-fish slots stay null.
			for (int i = 0; i < GameData.Fish.Length; i++)
				gm.petFishSprite[GameData.Fish[i]] = new Sprite { name = GameData.FishName[i] };

			// The order matters. BuildTutorial parents its objects under resultPanel,
			// fishFarmButton and touchButton, and BuildScenery copies gm.goldText and gm.gemText,
			// which hold whatever Fill left in them.
			BuildSpawner(spawner, treasure);
			BuildTutorial(gm);
			BuildScenery(gm);
		}

		// ---- spawning: rows, rates (seconds between spawns) and distances (m) per kind ----

		static void BuildSpawner(Spawner s, TreasureSpawner t)
		{
			// There are seven rows, 0.8 apart. Row 0 is at y -1 and row 6 at -1 - 0.8 × 6 = -5.8,
			// all at x 11 under the spawner.
			s.spawnRight = new Transform[7];
			for (int i = 0; i < 7; i++)
				s.spawnRight[i] = Place("spawnRight[" + i + "]", s.transform, new Vector3(11f, -1f - 0.8f * i, 0f));
			// Fish() also builds hazards, so this call must come before the hazards[...] reads
			// below. Otherwise hazards could still be null on the first build.
			GameObject[] fish = Fish();
			// Each list keeps GameData's order, so basicFish[0] is fish 22, the one the result
			// tutorial sends to the farm.
			s.basicFish = Pick(fish, GameData.BasicFish);
			s.badFish = Pick(fish, GameData.BadFish);
			s.goldFish = Pick(fish, GameData.GoldFish);
			s.bigFish = Pick(fish, GameData.BigFish);
			s.attackFish = Pick(fish, GameData.AttackFish);
			s.octopus = hazards[0];
			s.seaweed = hazards[1];
			s.stone = hazards[2];
			s.fuel = hazards[3];
			s.poision = hazards[4];
			t.treasureBox = hazards[5];
			// There are three rates, as many as the box templates in hazards[5].
			t.treasureBoxSpawnRate = new[] { 20f, 45f, 90f };

			// Every distance array here has one entry more than its rate array and ends at 100000.
			// Basic fish, for example, have 16 distances and 15 rates.
			s.basicFishSpawnDistance = new[] { 0f, 60, 120, 180, 250, 320, 400, 480, 560, 650, 750, 850, 1000, 1150, 1300, 100000 };
			s.basicFishSpawnRate = new[] { 1.2f, 1.2f, 1.1f, 1.1f, 1.0f, 1.0f, 1.0f, 0.9f, 0.9f, 0.9f, 0.8f, 0.8f, 0.8f, 0.8f, 0.8f };
			s.badFishSpawnDistance = new[] { 8f, 80, 160, 240, 320, 400, 500, 600, 700, 850, 1000, 1200, 100000 };
			s.badFishSpawnRate = new[] { 4f, 4, 3.8f, 3.6f, 3.4f, 3.2f, 3, 3, 2.8f, 2.8f, 2.6f, 2.5f };
			s.goldFishSpawnDistance = new[] { 18f, 100, 200, 300, 400, 500, 650, 800, 1000, 1200, 100000 };
			s.goldFishSpawnRate = new[] { 6f, 6, 5.5f, 5, 5, 4.5f, 4, 4, 3.5f, 3 };
			s.bigFishSpawnDistance = new[] { 22f, 120, 220, 320, 420, 550, 700, 850, 1000, 1200, 100000 };
			s.bigFishSpawnRate = new[] { 8f, 8, 7, 7, 6, 6, 5, 5, 4.5f, 4 };
			s.attackFishSpawnDistance = new[] { 35f, 150, 250, 350, 450, 600, 750, 900, 1100, 100000 };
			s.attackFishSpawnRate = new[] { 8f, 8, 7, 7, 6, 6, 5, 5, 4 };
			s.octopusSpawnDistance = new[] { 42f, 200, 350, 500, 700, 1000, 100000 };
			s.octopusSpawnRate = new[] { 12f, 11, 10, 9, 8, 6 };
			s.seaweedSpawnDistance = new[] { 26f, 150, 300, 450, 650, 900, 100000 };
			s.seaweedSpawnRate = new[] { 10f, 9, 8, 7, 6, 5 };
			s.stoneSpawnDistance = new[] { 30f, 150, 300, 450, 650, 900, 100000 };
			s.stoneSpawnRate = new[] { 9f, 8, 7, 6, 6, 5 };
			s.fuelSpawnDistance = new[] { 12f, 150, 350, 600, 900, 100000 };
			s.fuelSpawnRate = new[] { 8f, 9, 10, 11, 12 };
			s.poisionSpawnDistance = new[] { 38f, 200, 400, 600, 900, 100000 };
			s.poisionSpawnRate = new[] { 9f, 8, 7, 6, 5 };

			// where attack fish wait, octopuses burst, and scared hazards flee to
			foreach (var p in new[] { new Vector3(-1f, -1.5f, 0f), new Vector3(1f, -2.5f, 0f), new Vector3(3f, -1.5f, 0f), new Vector3(0f, -3.5f, 0f) })
				Place("AttackEnemySpawn", null, p, "AttackEnemySpawn");
			foreach (var p in new[] { new Vector3(-1f, -2f, 0f), new Vector3(1f, -3f, 0f), new Vector3(3f, -2f, 0f) })
				Place("OctopusSpawn", null, p, "OctopusSpawn");
			foreach (var p in new[] { new Vector3(-15f, -3f, 0f), new Vector3(15f, -3f, 0f), new Vector3(0f, -10f, 0f) })
				Place("RunPos", null, p, "RunPos");
		}

		/// <summary>
		/// Looks up each item number in the 120-slot array. BadFish {28..34} gives
		/// fish[28]..fish[34]; a number Fish() never filled would give null.
		/// </summary>
		static GameObject[] Pick(GameObject[] all, int[] items) => Array.ConvertAll(items, n => all[n]);

		// ---- tutorial ----

		static void BuildTutorial(GameManager gm)
		{
			var tm = Inspector.Obj("TutorialManager").AddComponent<TutorialManager>();
			var tt = Inspector.Obj("TutorialTranslate").AddComponent<TutorialTranslate>();
			tm.attackFishTutorial = Inspector.Obj("attackFishTutorial", tm.transform);
			// The end button for the attack fish tutorial carries its text label. The label is
			// stored in TutorialTranslate, the panel in TutorialManager.
			tt.attackFishTutorialText = Inspector.Label("attackFishTutorialText",
				Inspector.Button("AttackFishTutorialEnd", tm.attackFishTutorial.transform, tm.AttackFishTutorialEnd).transform);
			// Both result tutorials are children of resultPanel, so they are shown and hidden
			// along with it.
			tm.resultTutorial1 = Inspector.Obj("resultTutorial1", gm.resultPanel.transform);
			tt.resultTutorialText1 = Inspector.Label("resultTutorialText1", tm.resultTutorial1.transform);
			tm.resultTutorial2 = Inspector.Obj("resultTutorial2", gm.resultPanel.transform);
			tt.resultTutorialText2 = Inspector.Label("resultTutorialText2", tm.resultTutorial2.transform);
			// This hint hangs under the fish farm button, and the red touch text hangs under the
			// touch button, so each appears only when its button is active.
			tm.goToFishfarmTutorial = Inspector.Obj("goToFishfarmTutorial", gm.fishFarmButton.transform);
			tt.goToFishfarmTutorialText = Inspector.Label("goToFishfarmTutorialText", tm.goToFishfarmTutorial.transform);
			tt.redTouchTutorialText = Inspector.Label("redTouchTutorialText", gm.touchButton.transform);
			GameObject shopTutorial = Inspector.Obj("shopTutorial", tm.transform);
			tt.shopTutorialText1 = Inspector.Label("shopTutorialText1", shopTutorial.transform);
			tt.shopTutorialText2 = Inspector.Label("shopTutorialText2", shopTutorial.transform);
			// The shop tutorial panel is kept in no field and starts hidden. It is reached only by
			// its name.
			shopTutorial.SetActive(false);
		}

		// ---- scenery: sky and clouds, mountains, sea, sea floor, the harbour, and the bars they run into ----

		static void BuildScenery(GameManager gm)
		{
			var weather = Inspector.Obj("Weather").AddComponent<BGWeather>();
			weather.clouds = new SpriteRenderer[6];
			for (int i = 0; i < 6; i++)
			{
				GameObject cloud = Inspector.Obj("Cloud" + i);
				weather.clouds[i] = cloud.AddComponent<SpriteRenderer>();
				// Clouds pair up: 0 and 1 get cloudNum 0, 2 and 3 get 1, 4 and 5 get 2.
				cloud.AddComponent<CloudMove>().cloudNum = i / 2;
				Box(cloud, 2f, 1f, true);
			}
			// These share the Text objects gm already holds instead of getting new ones, so they
			// must be set before Fill(weather), which would otherwise make separate labels.
			weather.goldText = gm.goldText;
			weather.gemText = gm.gemText;
			Inspector.Fill(weather);
			for (int i = 0; i < 2; i++)
			{
				// The two mountains sit 21 apart, at x 0 and 21.
				GameObject m = Place("Mountain" + i, null, new Vector3(i * 21f, 0f, 0f)).gameObject;
				m.AddComponent<SpriteRenderer>();
				m.AddComponent<MountainMove>();
				Box(m, 8f, 3f, true).offset = new Vector2(0f, 1.5f);
			}
			for (int i = 0; i < 3; i++)
			{
				GameObject sea = Place("Sea" + i, null, new Vector3(i * 12.8f, -3.5f, 0f)).gameObject;
				// The 1×1 trigger box scales with the transform to 12.8×7 world units. Centred at
				// y -3.5, it runs from the surface at 0 down to -7, and the three tiles sit at x
				// 0, 12.8 and 25.6.
				sea.transform.localScale = new Vector3(12.8f, 7f, 1f);
				sea.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "sea" };
				sea.AddComponent<SeaMove>();
				Box(sea, 1f, 1f, true);
				// Each ground tile is 1 high and centred at y -7.5, so it fills y -7 to -8 under
				// the sea tile beside it.
				GameObject ground = Place("Ground" + i, null, new Vector3(i * 12.8f, -7.5f, 0f)).gameObject;
				ground.AddComponent<SpriteRenderer>();
				ground.AddComponent<GroundMove>().moveSpeed = 0.8f;
				Box(ground, 12.8f, 1f, true);
			}
			GameObject harbour = Place("StartingPoint", null, new Vector3(-7f, 0.5f, 0f)).gameObject;
			harbour.AddComponent<SpriteRenderer>();
			harbour.AddComponent<StartingPointCtrl>();
			// Shift and GroundColl sit at x -20, to the left of the Outbound bar at -16. Each
			// stands in line with the sea band and the ground band.
			Box(Place("Shift", null, new Vector3(-20f, -3.5f, 0f), "Shift").gameObject, 1f, 7f, true);
			Box(Place("GroundColl", null, new Vector3(-20f, -7.5f, 0f), "GroundColl").gameObject, 1f, 1f, true);
			Box(Place("Outbound", null, new Vector3(-16f, 0f, 0f), "Outbound").gameObject, 2f, 40f, true);
			// The floor bar is 40 wide, from x -20 to 20, and covers y -7.5 to -6.5. The side bars
			// at x ±10 cover y -7.5 to -0.5, so they stay below the surface.
			Box(Place("SeaFloor", null, new Vector3(0f, -7f, 0f), "Hazard").gameObject, 40f, 1f, true);
			Box(Place("LeftBound", null, new Vector3(-10f, -4f, 0f), "Hazard").gameObject, 1f, 7f, true);
			Box(Place("RightBound", null, new Vector3(10f, -4f, 0f), "Hazard").gameObject, 1f, 7f, true);
			Camera cam = Camera.main;
			// The check keeps the camera to a single CameraMove however many times the scene is
			// built.
			if (cam != null && cam.GetComponent<CameraMove>() == null)
				cam.gameObject.AddComponent<CameraMove>();
		}

		// ---- templates (made once per engine lifetime, as the project's prefabs) ----

		static GameObject[] ships, harpoons, fish, farmSlots;
		static GameObject[][] hazards;
		static GameObject petFish;

		/// <summary>
		/// Only the first slot is checked. The whole array is rebuilt when it was never made or
		/// when its first template compares equal to null.
		/// </summary>
		static bool Live(GameObject[] a) => a != null && a[0] != null;

		public static GameObject[] Ships()
		{
			if (Live(ships))
				return ships;
			ships = new GameObject[GameData.ShipCount];
			for (int i = 0; i < ships.Length; i++)
			{
				// Each of the 16 ships becomes its own prefab, with its sprite named after
				// GameData.ShipName at the same index.
				GameObject ship = Engine.Prefab("Ship" + i);
				ship.tag = "Ship";
				ship.AddComponent<SpriteRenderer>().sprite = new Sprite { name = GameData.ShipName[i] };
				GameObject humanObj = Inspector.Obj("Human", ship.transform);
				humanObj.transform.localPosition = new Vector3(0f, 0.8f, 0f);
				var human = humanObj.AddComponent<HumanController>();
				human.arm = Inspector.Obj("arm", humanObj.transform);
				human.arm.AddComponent<Animator>();
				// Fill makes the human's remaining fields. leftDragging and rightDragging exist
				// only after it runs, so the two lines below must follow it.
				Inspector.Fill(human);
				human.leftDragging.localPosition = new Vector3(-0.3f, 0f, 0f);
				human.rightDragging.localPosition = new Vector3(0.3f, 0f, 0f);
				GameObject rope = Inspector.Obj("Rope", ship.transform);
				rope.AddComponent<LineRenderer>();
				// The rope's start point is a child 0.2 right of the rope and 0.3 above it.
				rope.AddComponent<RopeController>().startPos = Place("startPos", rope.transform, new Vector3(0.2f, 0.3f, 0f));
				ships[i] = ship;
			}
			return ships;
		}

		public static GameObject[] Harpoons()
		{
			if (Live(harpoons))
				return harpoons;
			harpoons = new GameObject[GameData.HarpoonCount];
			for (int i = 0; i < harpoons.Length; i++)
			{
				GameObject h = Engine.Prefab("Harpoon" + i);
				h.tag = "Harpoon";
				h.AddComponent<SpriteRenderer>().sprite = new Sprite { name = GameData.HarpoonName[i] };
				// The catch radius comes straight from GameData. It is 0.35 for index 0 and 0.78
				// for the Legend Harpoon at index 21.
				h.AddComponent<CircleCollider2D>().radius = GameData.HarpoonRadius[i];
				var c = h.AddComponent<HarpoonController>();
				c.rotateSpeed = GameData.HarpoonRotate[i];
				c.harpoonWeight = GameData.HarpoonWeight[i];
				c.penetration = GameData.HarpoonPenetration[i];
				c.magnetic = GameData.HarpoonMagnetic[i];
				// The list starts empty, so the controller never finds it null.
				c.pickedItem = new System.Collections.Generic.List<GameObject>();
				// The head sits 0.6 to the left and the rope end 0.4 to the right, so the head
				// points the opposite way from where the rope attaches.
				Place("HarpoonHead", h.transform, new Vector3(-0.6f, 0f, 0f), "HarpoonHead");
				Place("RopeEnd", h.transform, new Vector3(0.4f, 0f, 0f), "RopeEnd");
				// Only indexes 6, 15 and 21 get the line: the Twin, Piercing and Legend harpoons.
				// The line's renderer starts disabled, 3 units ahead of the harpoon.
				if (System.Array.IndexOf(GameData.HarpoonWithLine, i) >= 0)
					Place("HarpoonLine", h.transform, new Vector3(-3f, 0f, 0f)).gameObject.AddComponent<SpriteRenderer>().enabled = false;
				harpoons[i] = h;
			}
			return harpoons;
		}

		// Catchable fish by item number; hazards[0..5] = octopus, seaweed, stone, fuel, poison, treasure boxes.
		static GameObject[] Fish()
		{
			// GameData.Fish[0] is item 0, so this tests fish[0]. hazards is rebuilt in the same
			// call, so whenever the cached fish array is returned, hazards is the one built with
			// it.
			if (fish != null && fish[GameData.Fish[0]] != null)
				return fish;
			fish = new GameObject[GameData.ItemCount];
			foreach (int n in GameData.Fish)
				fish[n] = MakeFish(n, null);
			hazards = new GameObject[6][];
			hazards[0] = new GameObject[4];
			for (int k = 0; k < 4; k++)
			{
				GameObject o = Engine.Prefab("Octopus" + k);
				o.tag = "Octopus";
				o.AddComponent<SpriteRenderer>();
				o.AddComponent<CircleCollider2D>().radius = 0.6f;
				var oc = o.AddComponent<OctopusController>();
				// Speeds rise with k. Octopus 3 moves at 0.4 + 0.15 = 0.55 and turns angry at 0.5
				// + 0.3 = 0.8.
				oc.moveSpeed = 0.4f + 0.05f * k;
				oc.angrySpeed = 0.5f + 0.1f * k;
				oc.hpSet = Inspector.Obj("hpSet", o.transform);
				o.AddComponent<RunawayHazard>();
				hazards[0][k] = o;
			}
			GameObject weed = Engine.Prefab("Seaweed");
			weed.tag = "etc";
			weed.AddComponent<SpriteRenderer>();
			Box(weed, 0.6f, 1.5f, false);
			var wc = weed.AddComponent<SeaweedController>();
			wc.stickedSeaweed = new Sprite { name = "stickedSeaweed" };
			wc.keepTime = 1.5f;
			weed.AddComponent<RunawayHazard>();
			hazards[1] = new[] { weed };
			hazards[2] = new GameObject[6];
			for (int k = 0; k < 6; k++)
			{
				// Stones give no fuel or score, do not move and are not good. They grow with k:
				// stone 5 weighs 1 + 1.5 = 2.5, has radius 0.75, and its BreakRock size is 2.
				GameObject s = Item("Stone" + k, GameData.StoneItem[k], 0, 0, 0f, 1f + 0.3f * k, false, 0.5f + 0.05f * k);
				s.GetComponent<ItemController>().likePearl = true;
				s.AddComponent<BreakRock>().size = 1f + 0.2f * k;
				s.AddComponent<RunawayHazard>();
				hazards[2][k] = s;
			}
			// The fuel canister gives 25 fuel and 10 score, drifts at 0.5 and weighs 0.02.
			GameObject fuel = Item("Fuel", GameData.FuelItem, 25, 10, 0.5f, 0.02f, true, 0.45f);
			fuel.GetComponent<ItemController>().likePearl = true;
			fuel.AddComponent<FuelController>();
			hazards[3] = new[] { fuel };
			hazards[4] = new GameObject[5];
			for (int k = 0; k < 5; k++)
			{
				// Both penalties grow with k: poison 0 costs 8 fuel and 20 score, poison 4 costs
				// 20 fuel and 60 score.
				hazards[4][k] = Item("Poison" + k, GameData.PoisonItem[k], -(8 + 3 * k), -(20 + 10 * k), 0.8f, 0.03f, false, 0.45f);
				hazards[4][k].AddComponent<RunawayHazard>();
			}
			hazards[5] = new GameObject[3];
			for (int k = 0; k < 3; k++)
			{
				// The boxes are scored 100, 200 and 300 by kind and give no fuel.
				hazards[5][k] = Item("TreasureBox" + k, GameData.Boxes[k], 0, 100 * (k + 1), 0.3f, 0.05f, true, 0.5f);
				hazards[5][k].GetComponent<ItemController>().likePearl = true;
			}
			return fish;
		}

		// One fish: basic, bad, gold and big ones drift with ItemController (tag Fish); attack fish lunge at the ship and take
		// taps (tag Item, AttackFishController, DamagableFishScript, a box collider).
		static GameObject MakeFish(int n, Transform parent)
		{
			// j indexes GameData's parallel fish arrays. k is the attack fish position, or -1 for
			// every other kind.
			int j = Array.IndexOf(GameData.Fish, n);
			int k = Array.IndexOf(GameData.AttackFish, n);
			if (k < 0)
			{
				bool bad = Array.IndexOf(GameData.BadFish, n) >= 0, big = Array.IndexOf(GameData.BigFish, n) >= 0;
				// Big fish take precedence, then gold, then bad. Pufferfish 28 is bad only, so it
				// moves at 1.2, with j 15, fuel -5, score 5 and weight 0.04, and isGood is false.
				float speed = big ? 0.6f : Array.IndexOf(GameData.GoldFish, n) >= 0 ? 2f : bad ? 1.2f : 1f;
				GameObject f = Item(GameData.FishName[j], n, GameData.FishFuel[j], GameData.FishScore[j], speed, GameData.FishWeight[j], !bad,
					big ? 0.8f : 0.5f, parent);
				f.tag = "Fish";
				return f;
			}
			// Inside a pet fish shoal the fish is a plain child of the set, not a prefab of its
			// own. Item does the same.
			GameObject a = parent == null ? Engine.Prefab(GameData.FishName[j]) : Inspector.Obj(GameData.FishName[j], parent);
			a.tag = "Item";
			a.AddComponent<SpriteRenderer>().sprite = new Sprite { name = GameData.FishName[j] };
			Box(a, 1.2f, 0.8f, false);
			var ac = a.AddComponent<AttackFishController>();
			ac.itemNum = n;
			ac.fuelValue = GameData.FishFuel[j];
			ac.scoreValue = GameData.FishScore[j];
			ac.moveSpeed = 0.5f;
			ac.weight = GameData.FishWeight[j];
			// Damage and hit points rise with k. Shark 83 has k 3, so it deals 8 + 6 = 14 and has
			// 20 + 30 = 50 hp.
			ac.attackDamage = 8 + 2 * k;
			ac.waitTime = 3f;
			ac.isGood = true;
			ac.hpSet = Inspector.Obj("hpSet", a.transform);
			var hp = a.AddComponent<DamagableFishScript>();
			hp.maxHp = 20f + 10f * k;
			// The hp image hangs 0.6 above the fish, under hpSet.
			hp.hpImage = Place("hpImage", ac.hpSet.transform, new Vector3(0f, 0.6f, 0f));
			a.AddComponent<RunawayHazard>();
			return a;
		}

		static GameObject Item(string name, int n, int fuel, int score, float speed, float weight, bool good, float radius, Transform parent = null)
		{
			// Every item is tagged Item here, and MakeFish then retags non-attack fish as Fish.
			// The sprite is named like the object.
			GameObject g = parent == null ? Engine.Prefab(name) : Inspector.Obj(name, parent);
			g.tag = "Item";
			g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
			g.AddComponent<CircleCollider2D>().radius = radius;
			var c = g.AddComponent<ItemController>();
			c.itemNum = n;
			c.fuelValue = fuel;
			c.scoreValue = score;
			c.moveSpeed = speed;
			c.weight = weight;
			c.isGood = good;
			return g;
		}

		// The companion fish (its clone is "PetFish(Clone)"), with the whale and the fish shoals its skills summon.
		public static GameObject PetFish()
		{
			// Unlike the arrays, this cache holds a single reference and is trusted while it is
			// not null. The whale and the shoals are built only together with it.
			if (petFish != null)
				return petFish;
			GameObject whale = Engine.Prefab("Whale");
			whale.AddComponent<SpriteRenderer>();
			Box(whale, 3f, 2f, false);
			var w = whale.AddComponent<Whale>();
			w.speed = 6f;
			w.cloudParticle = Engine.Prefab("WhaleCloud");
			w.cloudParticle.AddComponent<ParticleSystem>();
			petFish = Engine.Prefab("PetFish");
			petFish.AddComponent<SpriteRenderer>();
			var pet = petFish.AddComponent<PetFishController>();
			Inspector.Obj("petEffect", petFish.transform).AddComponent<ParticleSystem>();
			pet.whale = whale;
			pet.skillSprite = new Sprite[8];
			pet.skillSpawnPos = Place("skillSpawnPos", petFish.transform, new Vector3(15f, -2f, 0f));
			// Each kind appears twice, since set k takes entries (k % 2) × 3 to that plus 2. Set 0
			// holds 22, 0 and 1; set 1 holds 2, 3 and 4; set 4 holds 70, 71 and 72.
			int[][] shoals = { GameData.BasicFish, GameData.BasicFish, GameData.GoldFish, GameData.GoldFish, GameData.BigFish, GameData.BigFish };
			pet.spawnFishSet = new GameObject[6];
			for (int k = 0; k < 6; k++)
			{
				GameObject set = Engine.Prefab("FishSet" + k);
				for (int i = 0; i < 3; i++)
					MakeFish(shoals[k][(k % 2) * 3 + i], set.transform).transform.localPosition = new Vector3(i * 1.2f, -i * 0.9f, 0f);
				pet.spawnFishSet[k] = set;
			}
			// This Fill runs after skillSprite is sized to 8, so each of its empty slots gets a
			// blank sprite.
			Inspector.Fill(pet);
			return petFish;
		}

		// The result screen's farm slots (FishFarmSlotController), one per fish: a click on a clone "Clicked<n>(Clone)" sends
		// that fish back from the farm to the catch and removes the slot.
		static GameObject[] FarmSlots()
		{
			// As in Fish(), only the slot of item 0 is tested.
			if (farmSlots != null && farmSlots[GameData.Fish[0]] != null)
				return farmSlots;
			farmSlots = new GameObject[GameData.ItemCount];
			foreach (int n in GameData.Fish)
			{
				int k = n;
				string name = "Clicked" + n;
				// Prefab and clone are named Clicked<n>, so the listener can find its clone by
				// name and item number.
				GameObject slot = farmSlots[n] = Engine.Prefab(name);
				slot.AddComponent<Image>();
				slot.AddComponent<FishFarmSlotController>();
				// The listener looks up the clone "Clicked<n>(Clone)" when it runs and calls
				// Clicked with that slot's own item number. If no clone is found, the ?. skips the
				// call.
				slot.AddComponent<Button>().onClick.AddListener(() =>
					Engine.Find(name + "(Clone)", false)?.GetComponent<FishFarmSlotController>().Clicked(k));
			}
			return farmSlots;
		}

		// ---- small helpers ----


		static Transform Place(string name, Transform parent, Vector3 localPos, string tag = null)
		{
			// localPos is relative to parent. With a null parent it is the world position.
			GameObject g = Inspector.Obj(name, parent, tag);
			g.transform.localPosition = localPos;
			return g.transform;
		}

		static BoxCollider2D Box(GameObject g, float w, float h, bool trigger)
		{
			// The size is in local units and scales with the object's transform, which is how the
			// 1×1 sea boxes end up 12.8×7.
			var b = g.AddComponent<BoxCollider2D>();
			b.size = new Vector2(w, h);
			b.isTrigger = trigger;
			return b;
		}
	}
}
