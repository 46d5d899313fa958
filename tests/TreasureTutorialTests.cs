using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;
using static Play;

// TreasureSpawner (boxes during a voyage, more often with ship 4) and TutorialManager (the first result screen).
public class TreasureTutorialTests
{
	// boxes spawned in 90 s of a voyage (fuel kept up, the harpoon never shot), and the spawn rate buff of that ship
	static (int boxes, float buff) Boxes(int ship)
	{
		var g = New(7);
		D.attackFishTutorialEnd = true;
		D.purchasedShip[ship] = true;
		Run(g, "click OpenInventory", "click SwapShip" + ship, "click CloseInventoryAndShop", "click StartButton");
		var seen = new HashSet<GameObject>();
		for (int i = 0; i < 90; i++)
		{
			D.currentFuel = D.maxFuel;
			g.Run("wait 1");
			seen.UnionWith(Engine.Objects(false).Where(o => o.name.StartsWith("TreasureBox")));
		}
		return (seen.Count, GameObject.Find("Spawner").GetComponent<TreasureSpawner>().buff_increaseSpawnRate);
	}

	[Fact]
	public void ShipFourSpawnsBoxesMoreOftenThanShipZero()
	{
		var (rowboat, buff0) = Boxes(0);
		var (hunter, buff4) = Boxes(4);
		Assert.Equal((1f, 1.2f), (buff0, buff4));
		Assert.InRange(rowboat, 3, 20);
		Assert.True(hunter > rowboat, hunter + " boxes with ship 4, " + rowboat + " with ship 0");
	}

	[Fact]
	public void ABoxCaughtOpensOnTheResultScreen()
	{
		var g = New();
		D.attackFishTutorialEnd = D.resultTutorialEnd = true;
		g.Run("click StartButton");
		Transform harpoon = GameObject.FindGameObjectWithTag("Harpoon").transform;
		Object.Instantiate(GameObject.Find("Spawner").GetComponent<TreasureSpawner>().treasureBox[0], harpoon.position, Quaternion.identity);
		string log = Run(g, "click ShootButton", "wait 3");
		Assert.Equal((1, 1), (GM.catchBoxNum, GM.catchFishNum[100]));
		D.currentFuel = 1;
		log += Run(g, "wait 2", "click FishSellShopOpen", "click SellFish");
		Assert.True(On("ClickHarpoonBox"));
		iTween.Stop(Engine.Find("ClickHarpoonBox", true));   // its shake over, the tween is gone
		log += Run(g, "wait 0.1", "click ClickHarpoonBox");
		int got = System.Array.FindLastIndex(D.getHarpoon, h => h);   // a new player owns harpoon 0 only; box 100 holds 1..11
		Assert.InRange(got, 1, 11);
		Assert.Equal(GameData.HarpoonName[got], Sprite("harpoonImage"));
		Assert.True(On("result_harpoon_effect_first") && On("GetHarpoonAndReGame"));
		log += g.Run("click GetHarpoonAndReGame");
		Assert.True(On("StartButton") && !GameManager.gameEnd);   // the harbour again
		Assert.DoesNotContain("[exception]", log);
	}

	[Fact]
	public void FirstResultScreenRunsTheTutorialWhichUnlocksTheOptions()
	{
		var g = New();
		D.attackFishTutorialEnd = true;
		g.Run("click OptionButtonOpen");
		Assert.False(On("mainOption"));   // locked until the result tutorial is done
		ToSale(g, 22, 2, 0, 3);
		Assert.True(On("resultTutorial1"));
		g.Run("click SellFishButtonClick0");   // the tutorial sends the jellyfish whatever was pressed
		Assert.Equal((1, 0, 1, 3), (D.FishFarmNum[22], D.FishFarmNum[0], GM.catchFishNum[22], GM.catchFishNum[0]));
		Assert.True(On("resultTutorial2") && !On("resultTutorial1"));
		Assert.True(D.resultTutorialEnd && D.firstTutorialEnd && D.fishFarmTutorial);
		g.Run("click SellFish");
		g.Run("click OptionButtonOpen");
		Assert.True(On("mainOption"));
	}
}
