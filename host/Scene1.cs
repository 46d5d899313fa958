using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	// Scene 1, the fish farm: the tank with the farm fish of the saved counts, the coin pool, the crane whose bowl catches the
	// falling coins (its height follows the bottle), the bottle, the fever button, the farm tutorial, sky and clouds.
	// Layout (world units): fish swim in x -5.5..4.2, y -5..-0.5; coins fall through the floor effector (y -6) into the bowl
	// below it; clouds drift left at y 3..5.5 to the Outbound bar.
	public static class Scene1
	{
		// The floor and the bowl reach far beyond the tank to catch every coin.
		const float Wide = 200f;

		public static void Build()
		{
			Common.Build(1);
			Transform canvas = Engine.Find("Canvas", false).transform;

			var manager = Inspector.Obj("FishFarmManager").AddComponent<FishFarmManager>();
			manager.selectText = Inspector.Obj("selectText", manager.transform);
			Text selectFishText = manager.selectText.AddComponent<Text>();
			manager.farmFish = FarmFish();
			Inspector.Fill(manager);
			manager.fade.SetActive(false);
			manager.selectText.SetActive(false);
			manager.loadingPanel.SetActive(false);
			Inspector.Button("GoToIngameScene", canvas, manager.GoToIngameScene);
			Inspector.Button("SelectFishButton", canvas, manager.SelectFishButton);

			// the crane: the rope from topPos to endPos, the bowl moving from top (empty bottle) to end (full)
			GameObject craneObj = Inspector.Obj("Crane");
			craneObj.transform.position = new Vector3(6f, 1f, 0f);
			craneObj.AddComponent<LineRenderer>();
			var crane = craneObj.AddComponent<CraneController>();
			crane.top = Place("top", craneObj.transform, new Vector3(-0.5f, -10.5f, 0f));
			crane.end = Place("end", craneObj.transform, new Vector3(-0.5f, -12f, 0f));
			crane.topPos = Place("topPos", craneObj.transform, new Vector3(6f, 3f, 0f));
			GameObject bowl = Inspector.Obj("CraneBowl", craneObj.transform);
			bowl.transform.position = crane.top.position;
			bowl.AddComponent<CraneBowl>();
			var bowlArea = bowl.AddComponent<BoxCollider2D>();
			bowlArea.size = new Vector2(Wide, 8f);   // deep: a pooled coin keeps its speed from one drop to the next
			bowlArea.isTrigger = true;
			crane.craneBowlTrans = bowl.transform;
			crane.bowlSpriteRenderer = bowl.AddComponent<SpriteRenderer>();
			crane.endPos = Place("endPos", bowl.transform, new Vector3(6f, -6.5f, 0f));
			crane.goldSpawnPos = new Transform[3];
			for (int i = 0; i < 3; i++)
				crane.goldSpawnPos[i] = Place("goldSpawnPos[" + i + "]", bowl.transform, new Vector3(5.6f + 0.4f * i, -6.7f, 0f));
			crane.goldGB = PlatCoin();
			crane.craneSprite = new Sprite[4];
			crane.bowlSprite = new Sprite[4];
			Inspector.Fill(crane);
			var clickCrane = Inspector.Button("ClickCraneButton", canvas).AddComponent<ClickCrane>();
			clickCrane.crane = crane;
			clickCrane.GetComponent<Button>().onClick.AddListener(clickCrane.ClickCraneButton);

			// the tank floor: coins falling through it change layer on their way to the bowl
			GameObject floor = Inspector.Obj("Effector");
			floor.transform.position = new Vector3(-0.5f, -6f, 0f);
			floor.AddComponent<Effector>();
			var floorArea = floor.AddComponent<BoxCollider2D>();
			floorArea.size = new Vector2(Wide, 0.5f);
			floorArea.isTrigger = true;

			// the bottle, tapped to pour the gold into the fuel tank; it shows the same count as the crane's label
			var bottle = Inspector.Obj("Bottle").AddComponent<BottleController>();
			bottle.transform.position = new Vector3(7.5f, -2.5f, 0f);
			bottle.bottleText = crane.bottleText;
			Inspector.Fill(bottle);
			bottle.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 2f);

			// the tank's side walls, which hold the fish (bodies) that swim into them
			for (int i = 0; i < 2; i++)
			{
				GameObject wall = Inspector.Obj("TankWall" + i);
				wall.transform.position = new Vector3(i == 0 ? -6.4f : 5.2f, -2.75f, 0f);
				wall.AddComponent<BoxCollider2D>().size = new Vector2(1f, 6f);
			}

			var pooler = Inspector.Obj("CoinPooler").AddComponent<CoinPooler>();
			pooler.pooledObject = Coin();
			pooler.pooledAmount = 20;

			// the fever button: its own Image is swapped; the dialog to re-activate it for 3 gems
			GameObject feverObj = Inspector.Button("FeverButton", canvas);
			var fever = feverObj.AddComponent<FeverTimeController>();
			feverObj.GetComponent<Button>().onClick.AddListener(fever.FeverTime);
			fever.feverDialog = Inspector.Obj("feverDialog", feverObj.transform);
			Inspector.Fill(fever);
			fever.timerText.enabled = false;
			var translate = Inspector.Obj("FishfarmTranslate").AddComponent<FishfarmTranslate>();
			translate.reactiveFeverButtonText = Inspector.Obj("reactiveFeverButtonText", fever.feverDialog.transform).AddComponent<Text>();
			translate.yesFeverText = Inspector.Label("yesFeverText", Inspector.Button("YesPurchaseFeverButton", fever.feverDialog.transform, fever.YesPurchaseFeverButton).transform);
			translate.noFeverText = Inspector.Label("noFeverText", Inspector.Button("NoPurchaseFeverButton", fever.feverDialog.transform, fever.NoPurchaseFeverButton).transform);
			translate.selectFishText = selectFishText;
			fever.feverDialog.SetActive(false);

			Inspector.Fill(Inspector.Obj("TutorialFishfarm").AddComponent<FishfarmTutorial>());

			// sky: the weather tints the background, six clouds and the gold/gem labels
			var weather = Inspector.Obj("Weather").AddComponent<BGWeather>();
			weather.clouds = new SpriteRenderer[6];
			for (int i = 0; i < 6; i++)
			{
				GameObject cloud = Inspector.Obj("Cloud" + i);
				weather.clouds[i] = cloud.AddComponent<SpriteRenderer>();
				cloud.AddComponent<FishFarmCloudMove>().cloudNum = i / 2;
				cloud.AddComponent<BoxCollider2D>().size = new Vector2(2f, 1f);
			}
			weather.goldText = manager.GoldText;
			weather.gemText = manager.DiamondText;
			Inspector.Fill(weather);
			GameObject outbound = Inspector.Obj("Outbound", null, "Outbound");
			outbound.transform.position = new Vector3(-16f, 4.5f, 0f);
			var outArea = outbound.AddComponent<BoxCollider2D>();
			outArea.size = new Vector2(2f, 5f);
			outArea.isTrigger = true;
		}

		static GameObject coin, platCoin;
		static GameObject[] farmFish;

		// One farm fish template per fish number (FishFarmNum's index), made once per engine lifetime. The coin drops come
		// from CoinPooler; the gem is its own template.
		public static GameObject[] FarmFish()
		{
			if (farmFish != null && farmFish[GameData.Fish[0]] != null)
				return farmFish;
			farmFish = new GameObject[GameData.ItemCount];
			GameObject gem = Engine.Prefab("Gem");
			var gemAnim = gem.AddComponent<Animator>();
			gem.AddComponent<CircleCollider2D>().radius = 0.4f;
			var gemController = Inspector.Fill(gem.AddComponent<GemController>());
			// the end of the gem's "Click" and "Destroy" clips
			var destroyItself = (Action)Delegate.CreateDelegate(typeof(Action), gemController, "DestroyItself");
			gemAnim.OnTrigger("Click", destroyItself);
			gemAnim.OnTrigger("Destroy", destroyItself);
			for (int i = 0; i < GameData.Fish.Length; i++)
			{
				int n = GameData.Fish[i];
				GameObject f = Engine.Prefab("FarmFish" + n);
				f.tag = "FarmFish";
				f.AddComponent<SpriteRenderer>().sprite = new Sprite { name = GameData.FishName[i] };
				f.AddComponent<Animator>();
				f.AddComponent<BoxCollider2D>().size = new Vector2(1f, 0.6f);
				f.AddComponent<Rigidbody2D>().gravityScale = 0f;   // held in the tank by its walls
				var fish = f.AddComponent<FishFarm_Fish>();
				fish.fishNum = n;
				fish.goldValue = GameData.FarmGold[i];
				fish.gemValue = 2;
				fish.moveSpeed = 0.3f;
				fish.goldPooPrefab = Coin();
				fish.gem = gem;
				Inspector.Fill(fish).flag.SetActive(false);
				farmFish[n] = f;
			}
			return farmFish;
		}

		// The pooled coin: layer Coin until the floor effector makes it Coin2; it sinks, slowed by the water.
		static GameObject Coin()
		{
			if (coin != null)
				return coin;
			coin = Engine.Prefab("Coin");
			coin.tag = "Coin";
			coin.layer = LayerMask.NameToLayer("Coin");
			coin.AddComponent<SpriteRenderer>();
			coin.AddComponent<FishFarm_Gold>();
			coin.AddComponent<Rigidbody2D>().gravityScale = 0.3f;   // sinking through the water
			coin.AddComponent<CircleCollider2D>().radius = 0.2f;
			return coin;
		}

		// The coins lying in the crane's bowl, as many as the bottle's share of platGoldNum.
		static GameObject PlatCoin()
		{
			if (platCoin != null)
				return platCoin;
			platCoin = Engine.Prefab("PlatCoin");
			platCoin.tag = "PlatCoin";
			platCoin.AddComponent<SpriteRenderer>();
			platCoin.AddComponent<Rigidbody2D>().simulated = false;   // held in the bowl
			return platCoin;
		}

		static Transform Place(string name, Transform parent, Vector3 position)
		{
			Transform t = Inspector.Obj(name, parent).transform;
			t.position = position;
			return t;
		}

	}
}
