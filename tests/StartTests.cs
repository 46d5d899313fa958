using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Start: a new player's harbour with the starting gold and fuel, the labels in the system's language, stat bars.
public class StartTests
{
	static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

	[Fact]
	public void NewPlayerStartsInTheHarbourWithLabelsInTheSystemLanguage()
	{
		var game = new Game(NewFolder());
		string start = game.Output + game.Run("show");
		Assert.DoesNotContain("[exception]", start);
		Assert.Contains("scene 0", start);
		Assert.Contains("gold 1000  gems 5  fuel 120/120", start);
		Assert.Contains("goldText: 1,000", start);
		Assert.Contains("main_fuelText: 120/120", start);
		string shop = game.Run("click OpenShop") + game.Run("show");
		Assert.Contains("Shop_ShipButtonText: Boat", shop);
		Assert.Contains("shopShip1Fuel: 140", shop);

		var korean = new Game(NewFolder(), SystemLanguage.Korean);
		Assert.Contains("Shop_ShipButtonText: 배", korean.Run("click OpenShop") + korean.Run("show"));

		// a save's equipped ship and harpoon are spawned, the gauge filled with that ship's fuel; the shop's stat bars
		string dir = NewFolder();
		new Game(dir);
		DataManager.Instance.purchasedShip[3] = DataManager.Instance.getHarpoon[5] = true;
		DataManager.Instance.equippedShipNum = 3;
		DataManager.Instance.equippedHarpoonNum = 5;
		SaveAndLoad.Instance.Save();
		Assert.Contains("fuel 180/180", new Game(dir).Run("show"));
		Assert.NotNull(GameObject.Find("Ship3(Clone)"));
		Assert.NotNull(GameObject.Find("Harpoon5(Clone)"));
		Assert.Equal(1f, Engine.Find("FuelGuage", true).GetComponent<UnityEngine.UI.Image>().fillAmount);
		Assert.Equal((140 - 80) / 620f, Engine.Find("shopShip1FuelBar", true).GetComponent<UnityEngine.UI.Image>().fillAmount, 4);
	}
}
