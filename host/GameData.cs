// Made-up game data shared by the scene builders (what the scene files' inspector values would hold).
namespace Host
{
	public static class GameData
	{
		public const int ItemCount = 120;   // size of GameManager.catchFishNum, FishFarmNum, unlockBook, fishPrice
		public const int ShipCount = 16, HarpoonCount = 22;

		// Catchable fish by item number (< 100), in the order of Spawner's arrays.
		public static readonly int[] BasicFish = { 22, 0, 1, 2, 3, 4, 5, 6, 20, 21, 23, 24, 25, 26, 27 };   // 22 first: the result tutorial sends it to the farm
		public static readonly int[] BadFish = { 28, 29, 30, 31, 32, 33, 34 };        // negative fuel, isGood false
		public static readonly int[] GoldFish = { 50, 51, 52, 53, 54, 55, 56, 57, 58 };
		public static readonly int[] BigFish = { 70, 71, 72, 73, 74, 75, 76 };         // heavy: tap-to-pull
		public static readonly int[] AttackFish = { 80, 81, 82, 83, 84 };              // AttackFishController

		// Every fish kind (fish book, farm fish, pet fish), with its data at the same index.
		public static readonly int[] Fish = { 0, 1, 2, 3, 4, 5, 6, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34,
			50, 51, 52, 53, 54, 55, 56, 57, 58, 70, 71, 72, 73, 74, 75, 76, 80, 81, 82, 83, 84 };
		public static readonly int[] FishLevel = { 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1,
			2, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4 };   // fish book tab
		public static readonly string[] FishName = { "Sardine", "Anchovy", "Mackerel", "Herring", "Smelt", "Goby", "Perch",
			"Bream", "Flounder", "Jellyfish", "Cod", "Pollock", "Snapper", "Mullet", "Squid", "Pufferfish", "Lionfish",
			"Stonefish", "Sea Urchin", "Scorpionfish", "Toadfish", "Stingray",
			"Goldfish", "Golden Carp", "Sunfish", "Golden Trout", "Amberjack", "Yellowtail", "Golden Eel", "Koi", "Sun Pearl Fish",
			"Tuna", "Swordfish", "Marlin", "Grouper", "Halibut", "Sturgeon", "Giant Squid",
			"Barracuda", "Piranha", "Moray", "Shark", "Great White" };
		public static readonly int[] FishPrice = { 10, 12, 15, 18, 20, 22, 25, 30, 35, 40, 45, 50, 55, 60, 70, 20, 25, 30, 35, 40, 45, 50,
			150, 180, 200, 230, 260, 300, 350, 400, 500, 120, 140, 160, 180, 200, 250, 300, 100, 120, 150, 200, 300 };
		public static readonly int[] FarmGold = { 1, 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 5, 6, 2, 2, 3, 3, 4, 4, 5,
			10, 11, 12, 13, 14, 15, 16, 18, 20, 8, 9, 10, 11, 12, 14, 16, 7, 8, 9, 12, 15 };
		public static readonly int[] FishFuel = { 5, 5, 6, 6, 7, 7, 8, 8, 9, 10, 10, 11, 11, 12, 12, -5, -6, -7, -8, -9, -10, -12,
			15, 15, 16, 16, 17, 18, 18, 20, 25, 20, 22, 24, 26, 28, 30, 35, 10, 12, 14, 16, 20 };
		public static readonly int[] FishScore = { 10, 10, 12, 12, 14, 14, 16, 16, 18, 20, 20, 22, 22, 24, 26, 5, 5, 6, 6, 7, 7, 8,
			100, 110, 120, 130, 140, 150, 160, 180, 200, 60, 70, 80, 90, 100, 120, 150, 50, 60, 70, 80, 100 };
		public static readonly float[] FishWeight = { 0.02f, 0.02f, 0.03f, 0.03f, 0.04f, 0.04f, 0.05f, 0.05f, 0.06f, 0.02f, 0.06f, 0.07f,
			0.07f, 0.08f, 0.05f, 0.04f, 0.04f, 0.05f, 0.05f, 0.06f, 0.06f, 0.08f,
			0.05f, 0.05f, 0.06f, 0.06f, 0.07f, 0.07f, 0.08f, 0.08f, 0.09f, 1.0f, 1.2f, 1.4f, 1.6f, 1.8f, 2.0f, 2.5f,
			0.08f, 0.08f, 0.09f, 0.1f, 0.12f };

		// Other items caught by the harpoon (not fish): the treasure boxes, fuel, poison, stones.
		public static readonly int[] Boxes = { 100, 101, 102 };
		public const int FuelItem = 103;
		public static readonly int[] PoisonItem = { 104, 105, 106, 107, 108 };
		public static readonly int[] StoneItem = { 109, 110, 111, 112, 113, 114 };

		// Ships: fuel, speed (m/s), seconds per fuel unit; price (gems for 2, 4, 8, 12, gold otherwise).
		public static readonly string[] ShipName = { "Rowboat", "Dinghy", "Merchant", "Sloop", "Treasure Hunter", "Trawler", "Junk",
			"Schooner", "Royal Trader", "Clipper", "Steamer", "Frigate", "Golden Galleon", "Cruiser", "Warship", "Hospital Ship" };
		public static readonly int[] ShipFuel = { 120, 140, 160, 180, 200, 230, 260, 290, 320, 360, 400, 450, 500, 560, 620, 700 };
		public static readonly float[] ShipSpeed = { 1.5f, 1.7f, 1.9f, 2.0f, 2.2f, 2.4f, 2.6f, 2.8f, 3.0f, 3.2f, 3.4f, 3.6f, 3.8f, 4.0f, 4.2f, 4.3f };
		public static readonly float[] ShipConsume = { 0.30f, 0.30f, 0.29f, 0.29f, 0.28f, 0.28f, 0.27f, 0.26f, 0.25f, 0.25f, 0.24f, 0.23f,
			0.22f, 0.22f, 0.21f, 0.20f };
		public static readonly int[] ShipPrice = { 0, 3000, 50, 8000, 100, 15000, 25000, 40000, 200, 60000, 80000, 100000, 400,
			150000, 200000, 300000 };

		// Harpoons: CircleCollider2D radius, swing (degrees/s), weight (flight speed 6/weight); penetration, magnetic and the
		// aiming line as the inventory texts give them.
		public static readonly string[] HarpoonName = { "Wooden Harpoon", "Iron Harpoon", "Bronze Harpoon", "Steel Harpoon", "Bone Harpoon",
			"Coral Harpoon", "Twin Harpoon", "Trident", "Amplifying Spear", "Heavy Harpoon", "Wide Harpoon", "Swift Harpoon",
			"Blade Harpoon", "Storm Harpoon", "Cutting Spear", "Piercing Harpoon", "Loot Spear", "Magnet Harpoon",
			"Sealing Hammer", "Vibrating Spear", "Dragon Harpoon", "Legend Harpoon" };
		public static readonly float[] HarpoonRadius = { 0.35f, 0.38f, 0.40f, 0.42f, 0.45f, 0.40f, 0.48f, 0.50f, 0.45f, 0.60f, 0.70f, 0.35f,
			0.50f, 0.55f, 0.50f, 0.45f, 0.55f, 0.50f, 0.65f, 0.60f, 0.70f, 0.78f };
		public static readonly float[] HarpoonRotate = { 70f, 72f, 75f, 78f, 80f, 82f, 85f, 85f, 88f, 65f, 70f, 110f,
			90f, 95f, 90f, 92f, 95f, 95f, 80f, 100f, 105f, 110f };
		public static readonly float[] HarpoonWeight = { 0.5f, 0.48f, 0.46f, 0.45f, 0.42f, 0.4f, 0.42f, 0.38f, 0.4f, 0.8f, 0.6f, 0.25f,
			0.35f, 0.33f, 0.35f, 0.32f, 0.3f, 0.3f, 0.7f, 0.3f, 0.28f, 0.25f };
		public static readonly bool[] HarpoonPenetration = { false, true, false, false, false, true, false, true, false, false, true, true,
			false, true, false, false, false, true, false, true, true, true };
		public static readonly bool[] HarpoonMagnetic = { false, false, true, false, false, false, false, true, false, false, false, false,
			false, true, false, false, false, false, false, false, true, true };
		public static readonly int[] HarpoonWithLine = { 6, 15, 21 };

		// Shop upgrades (index = level; bottle and farm go to level 7, attack damage to 6) and DataManager's start values.
		public static readonly int[] BottlePrice = { 1000, 3000, 8000, 20000, 50000, 100000, 200000, 0 };
		public static readonly int[] BottleCapacity = { 300, 500, 800, 1200, 1800, 2600, 3600, 5000 };
		public static readonly int[] FishfarmPrice = { 1000, 3000, 8000, 20000, 50000, 100000, 200000, 0 };
		public static readonly int[] FishfarmCapacity = { 10, 15, 20, 25, 30, 40, 50, 60 };
		public static readonly int[] AttackDamagePrice = { 1000, 3000, 8000, 20000, 50000, 100000, 0 };
		public static readonly int[] AttackDamage = { 10, 15, 20, 25, 30, 40, 50 };
		public const float Strength = 6f, TapDamage = 10f, PooTime = 30f;
	}
}
