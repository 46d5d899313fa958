using UnityEngine;

namespace Host
{
	// The four singletons that scene 0 holds and that keep themselves across scenes (DataManager, SaveAndLoad, SoundManager,
	// GPGSManager). A later scene-0 load creates them again and the copies destroy themselves in Awake.
	public static class Singletons
	{
		public const int StartGold = 1000, StartGems = 5;

		public static void Build()
		{
			// a new player's values; SaveAndLoad.Start overwrites them from a save
			var data = Inspector.Obj("DataManager").AddComponent<DataManager>();
			data.maxFuel = data.currentFuel = GameData.ShipFuel[0];
			data.currentGold = StartGold;
			data.currentDiamond = StartGems;
			data.strength = GameData.Strength;
			data.maxBottleVal = GameData.BottleCapacity[0];
			data.maxTotalFishFarmNum = GameData.FishfarmCapacity[0];
			data.tapDamage = GameData.AttackDamage[0];
			data.pooTime = GameData.PooTime;
			data.purchasedShip[0] = true;
			data.getHarpoon[0] = true;
			data.competeFishNum = -1;
			// every ship and harpoon shows its "new" badge once it is owned, until its information is opened
			System.Array.Fill(data.purchasedShipNewImage, true);
			System.Array.Fill(data.getHarpoonNewImage, true);

			// farm fish by fish number, for the gold earned while away
			var save = Inspector.Obj("SaveAndLoadManager").AddComponent<SaveAndLoad>();
			GameObject[] farmFish = Scene1.FarmFish();
			for (int n = 0; n < save.fishes.Length && n < farmFish.Length; n++)
				if (farmFish[n] != null)
					save.fishes[n] = farmFish[n].GetComponent<FishFarm_Fish>();

			// idle music BGM[0..2], voyage music BGM[3..6]
			var sound = Inspector.Obj("SoundManager").AddComponent<SoundManager>();
			sound.BGM = new AudioClip[7];
			for (int i = 0; i < sound.BGM.Length; i++)
				sound.BGM[i] = new AudioClip("BGM" + i, 90f + 10f * i);
			Inspector.Fill(sound);

			Inspector.Obj("GPGSManager").AddComponent<GPGSManager>();
		}
	}
}
