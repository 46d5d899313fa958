using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Job 1, start: a new player's harbour with the starting gold and fuel, the labels in the system's language, stat bars.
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
	}
}
