/*
 * Keeps the player values stored on DataManager.Instance across sessions and credits gold earned
 * while the app was away. Save writes a '%'-joined string to PlayerPrefs, copies the previous
 * binary file to a backup, then writes a new BinaryFormatter file of PlayerData. Load reads the
 * main file, falls back to the backup through TempLoad, and then to the PlayerPrefs string through
 * LoadFromString. A timestamp under the PlayerPrefs key sysString marks the last save, start or
 * resume; the elapsed time since it, times a rate from fish counts, fills currentBottleVal up to
 * maxBottleVal.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;
/// <summary>
/// Flat snapshot of DataManager values that is written to and read from the binary files. The array
/// sizes here (16, 22, 16, 22, 120, 120, 5) are the same ones LoadFromString hard-codes into its
/// string offsets. Copies into or out of these arrays stop at the shorter of the two lengths.
/// </summary>
[Serializable]

class PlayerData{
	public int maxFuel;
	public int currentFuel;
	public int currentGold;
	public int currentDiamond;

	public bool[] purchasedShip = new bool[16];
	public bool[] getHarpoon = new bool[22];
	public bool[] purchasedShipNewImage = new bool[16];
	public bool[] getHarpoonNewImage = new bool[22];

	public int equippedShipNum;
	public int equippedHarpoonNum;

	/// <summary>
	/// CalculateSumPerSecond multiplies DataManager's copy of this array at index i by
	/// SaveAndLoad.fishes[i].goldValue.
	/// </summary>
	public int[] FishFarmNum = new int[120];
	public int maxTotalFishFarmNum;
	public int currentTotalFishFarmNum;
	/// <summary>
	/// Divisor that turns the summed fish gold into sumOfEarnPerSecond in CalculateSumPerSecond.
	/// </summary>
	public float pooTime;

	public int maxBottleVal;//シャトルケースの最大値
	public int currentBottleVal;//シャトルケースの現在値
	public int bottleUpgradeLevel;//シャトルケースアップグレードのレベル
	public int fishFarmUpgradeLevel;//生け簀アップグレードのレベル
	public int attackDamageLevel;//釣り針アップグレードのレベル
	public float tapDamage;//タップ時のダメージ

	public int competeFishNum;   

	//音楽SFXのオフオン
	public bool musicOFF;
	public bool SFXOFF;

	public bool[] unlockBook = new bool[120];

	//チュートリアル通貨
	public bool firstTutorialEnd;
	public bool resultTutorialEnd;
	public bool fishFarmTutorial;
	public bool shopTutorial;
	public bool attackFishTutorialEnd;

	public bool[] achievementSuccess = new bool[5];//実績ごとの解放ができるか

	public bool reviewPanel;
	public bool slimePanel;

	public int bestScore;
	public float bestDistance;
	public int playNum;

	public int movieRestTime;
	public int feverRestTime;
}

/// <summary>
/// Load and TempLoad use this so that deserialization resolves only PlayerData, matched by its full
/// name with the assembly name ignored. Any other type name raises SerializationException, which
/// sends Load on to TempLoad and TempLoad on to the PlayerPrefs string.
/// </summary>
sealed class PlayerDataBinder : SerializationBinder{
	public override Type BindToType(string assemblyName, string typeName){
		if (typeName == typeof(PlayerData).FullName){
			return typeof(PlayerData);
		}
		throw new SerializationException("Unexpected type in save file: " + typeName);
	}
}

public class SaveAndLoad : MonoBehaviour {

	/// <summary>
	/// Set by CalculateSumPerSecond and read by CalculateSum; it keeps its last value between
	/// calls.
	/// </summary>
	public float sumOfEarnPerSecond;

	/// <summary>
	/// Fish definitions indexed in parallel with DataManager.FishFarmNum; null slots add nothing to
	/// the rate.
	/// </summary>
	public FishFarm_Fish[] fishes = new FishFarm_Fish[100];

	private static SaveAndLoad instance = null;

	public static SaveAndLoad Instance { get { return instance; } }

	/// <summary>
	/// Gold credited by the latest CalculateSum, before the bottle cap is applied.
	/// </summary>
	public long sumOfEarn;
	private DateTime currentDate;
	/// <summary>
	/// Elapsed time since the stored timestamp. It is set only when sysString exists; otherwise it
	/// keeps its previous value.
	/// </summary>
	private TimeSpan difference;
	private long totalSpendTime;

	/// <summary>
	/// Static, so it outlives this component. It is set whenever neither binary file could be used
	/// and the PlayerPrefs string was tried, which also happens on a first run with no saved data
	/// at all.
	/// </summary>
	public static bool errorOccur;

	// 初回起動フラグ
	private bool isFirst = true;



	/// <summary>
	/// The first instance survives scene loads and becomes Instance. Any later copy destroys its
	/// own GameObject, so only one runs the pause and save callbacks.
	/// </summary>
	void Awake() {
		if (instance == null) {
			DontDestroyOnLoad(gameObject);
			instance = this;
		} else {
			DestroyObject(gameObject);
		}
	}

	/// <summary>
	/// Load must run first because the gold calculation reads fish counts, pooTime and the bottle
	/// cap from DataManager. Gold is credited only when an earlier timestamp exists, and the
	/// timestamp is then rewritten so the next interval starts now. On a first run, only the
	/// timestamp is written.
	/// </summary>
	void Start () {
		Load();
		Debug.Log(Application.persistentDataPath);

		if (PlayerPrefs.HasKey("sysString")){
			AddFishFarmGold();
		}
		SaveTimeData();
	}

	/// <summary>
	/// Order matters: the rate is rebuilt from current counts and the elapsed time is measured
	/// before the two are multiplied into the bottle.
	/// </summary>
	public void AddFishFarmGold(){
		CalculateSumPerSecond ();
		CalculateDifferenceTime ();
		CalculateSum ();
	}

	public void CalculateDifferenceTime(){
		if (PlayerPrefs.HasKey("sysString")){
			currentDate = UnbiasedTime.Instance.Now();
			Debug.Log("currentDate :" + currentDate);

			// The stored value is DateTime.ToBinary output written as decimal text, so it is
			// parsed back to a long before FromBinary.
			var temp = Convert.ToInt64(PlayerPrefs.GetString("sysString"));
			Debug.Log("temp :" + temp);
			DateTime oldDate = DateTime.FromBinary(temp);

			Debug.Log("oldDate :" + oldDate);
			// A clock earlier than the saved one gives a negative difference; CalculateSum clamps
			// it to zero.
			difference = currentDate.Subtract(oldDate);

			Debug.Log("difference" + difference);
			Debug.Log("UnbiasedTime.Instance.Now().ToBinary().ToString()" + UnbiasedTime.Instance.Now().ToBinary().ToString());
		}
	}

	public void SaveTimeData(){
		// Stored as the decimal text of ToBinary because PlayerPrefs has no 64-bit integer setter;
		// CalculateDifferenceTime reverses this.
		PlayerPrefs.SetString("sysString", UnbiasedTime.Instance.Now().ToBinary().ToString());
	}

	public void CalculateSum(){
		// Negative elapsed time clamps to 0, and fractional seconds are dropped. Example: 90.7 s
		// at 2.5 per second gives totalSpendTime 90 and sumOfEarn 225. With currentBottleVal 900
		// and maxBottleVal 1000, the bottle becomes 1125 and is then capped to 1000.
		totalSpendTime = (long)Mathf.Clamp((float)difference.TotalSeconds, 0, float.PositiveInfinity);
		sumOfEarn = (long)(totalSpendTime * sumOfEarnPerSecond);
		Debug.Log("(long)sumOfEarn : " + sumOfEarn);
		DataManager.Instance.currentBottleVal += Mathf.Max((int)sumOfEarn, 0);
		// Anything past the cap is discarded, not kept for a later credit.
		if (DataManager.Instance.currentBottleVal > DataManager.Instance.maxBottleVal){
			DataManager.Instance.currentBottleVal = DataManager.Instance.maxBottleVal;
		}
		Debug.Log("totalSpendTime : " + totalSpendTime);
		Debug.Log("(int)sumOfEarn : " + (int)sumOfEarn);
	}

	public void CalculateSumPerSecond(){
		float tempSumOfEarnPerSecond = 0;
		// Example: counts 3 and 5 with goldValue 10 and 4 sum to 30 + 20 = 50; with pooTime 10,
		// the rate is 5 per second.
		for (int i = 0; i < fishes.Length;i++){
			if(fishes[i] != null ){
				tempSumOfEarnPerSecond += DataManager.Instance.FishFarmNum[i]*fishes[i].goldValue;
			}
		}

		sumOfEarnPerSecond = tempSumOfEarnPerSecond/DataManager.Instance.pooTime;
	}

	public void Save(){
		// Written before and outside the try, so the string is updated even when the binary write
		// below throws; it is the last fallback read by TempLoad.
		PlayerPrefs.SetString("SaveString", GetSaveString());

		try{
			BinaryFormatter bf = new BinaryFormatter();
			PlayerData pd = new PlayerData();

			//プレイヤー情報
			pd.maxFuel = DataManager.Instance.maxFuel;
			pd.currentFuel = DataManager.Instance.currentFuel;
			pd.currentGold = DataManager.Instance.currentGold;
			pd.currentDiamond = DataManager.Instance.currentDiamond;
			//init procedureの前にload procedureが動いていない場合の対処
			for (int i = 0; i  < Mathf.Min(pd.purchasedShip.Length,DataManager.Instance.purchasedShip.Length);i++){
				pd.purchasedShip[i] = DataManager.Instance.purchasedShip[i];
			}
			for (int i = 0; i  < Mathf.Min(pd.getHarpoon.Length,DataManager.Instance.getHarpoon.Length);i++){
				pd.getHarpoon[i] = DataManager.Instance.getHarpoon[i];
			}
			for (int i = 0; i  < Mathf.Min(pd.purchasedShipNewImage.Length,DataManager.Instance.purchasedShipNewImage.Length);i++){
				pd.purchasedShipNewImage[i] = DataManager.Instance.purchasedShipNewImage[i];
			}
			for (int i = 0; i  < Mathf.Min(pd.getHarpoonNewImage.Length,DataManager.Instance.getHarpoonNewImage.Length);i++){
				pd.getHarpoonNewImage[i] = DataManager.Instance.getHarpoonNewImage[i];
			}
			pd.equippedShipNum = DataManager.Instance.equippedShipNum;
			pd.equippedHarpoonNum = DataManager.Instance.equippedHarpoonNum;

			for (int i = 0; i  < Mathf.Min(pd.FishFarmNum.Length,DataManager.Instance.FishFarmNum.Length);i++){
				pd.FishFarmNum[i] = DataManager.Instance.FishFarmNum[i];
			}
			pd.maxTotalFishFarmNum = DataManager.Instance.maxTotalFishFarmNum	;
			pd.currentTotalFishFarmNum = DataManager.Instance.currentTotalFishFarmNum;
			pd.pooTime = DataManager.Instance.pooTime;
			pd.maxBottleVal = DataManager.Instance.maxBottleVal;
			pd.currentBottleVal = DataManager.Instance.currentBottleVal;
			pd.bottleUpgradeLevel = DataManager.Instance.bottleUpgradeLevel;
			pd.fishFarmUpgradeLevel = DataManager.Instance.fishFarmUpgradeLevel;
			pd.attackDamageLevel = DataManager.Instance.attackDamageLevel;
			pd.tapDamage = DataManager.Instance.tapDamage;

			pd.competeFishNum = DataManager.Instance.competeFishNum;

			pd.musicOFF = DataManager.Instance.musicOFF;
			pd.SFXOFF = DataManager.Instance.SFXOFF;

			for (int i = 0; i  < Mathf.Min(pd.unlockBook.Length,DataManager.Instance.unlockBook.Length);i++){
				pd.unlockBook[i] = DataManager.Instance.unlockBook[i];
			}

			pd.firstTutorialEnd = DataManager.Instance.firstTutorialEnd;
			pd.resultTutorialEnd = DataManager.Instance.resultTutorialEnd;
			pd.fishFarmTutorial = DataManager.Instance.fishFarmTutorial;
			pd.shopTutorial = DataManager.Instance.shopTutorial;
			pd.attackFishTutorialEnd = DataManager.Instance.attackFishTutorialEnd;

			for (int i = 0; i  < Mathf.Min(pd.achievementSuccess.Length,DataManager.Instance.achievementSuccess.Length);i++){
				pd.achievementSuccess[i] = DataManager.Instance.achievementSuccess[i];
			}

			pd.reviewPanel = DataManager.Instance.reviewPanel;
			pd.slimePanel = DataManager.Instance.slimePanel;

			pd.bestScore = DataManager.Instance.bestScore;
			pd.bestDistance = DataManager.Instance.bestDistance;
			pd.playNum = DataManager.Instance.playNum;

			pd.movieRestTime = DataManager.Instance.movieRestTime;
			pd.feverRestTime = DataManager.Instance.feverRestTime;

			// Refreshing the timestamp here means elapsed time is measured from the most recent
			// save, start or resume.
			SaveTimeData();
			//ローカルファイルに履歴があればファイル複製
			if (File.Exists(Application.persistentDataPath + "/playerInfo.dat")){
				File.Copy(Application.persistentDataPath + "/playerInfo.dat", Application.persistentDataPath + "/playerInfoTemp.dat", true);
			}

			using FileStream fs = File.Create(Application.persistentDataPath + "/playerInfo.dat");
			bf.Serialize(fs,pd);
			fs.Flush();
			fs.Close();
		}catch (Exception e){
			Debug.Log(e.Message);
		}
	}

	/// <summary>
	/// The binder only resolves PlayerData, so any other type in the file throws before the cast.
	/// Fields are then copied back one by one. A missing file or any exception hands off to
	/// TempLoad.
	/// </summary>
	public void Load(){
		try {
			if (File.Exists(Application.persistentDataPath + "/playerInfo.dat")) {
				BinaryFormatter bf = new BinaryFormatter ();
				bf.Binder = new PlayerDataBinder();
				using FileStream fs = File.Open (Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);
				PlayerData pd = (PlayerData)bf.Deserialize (fs);

				fs.Close ();
				//プレイヤー情報
				DataManager.Instance.maxFuel = pd.maxFuel;
				DataManager.Instance.currentFuel = pd.currentFuel;
				DataManager.Instance.currentGold = pd.currentGold;
				DataManager.Instance.currentDiamond = pd.currentDiamond;
				for (int i = 0; i  < Mathf.Min(DataManager.Instance.purchasedShip.Length,pd.purchasedShip.Length);i++){
					DataManager.Instance.purchasedShip[i] = pd.purchasedShip[i];
				}
				for (int i = 0; i  < Mathf.Min(DataManager.Instance.getHarpoon.Length,pd.getHarpoon.Length);i++){
					DataManager.Instance.getHarpoon[i] = pd.getHarpoon[i];
				}
				for (int i = 0; i  < Mathf.Min(DataManager.Instance.purchasedShipNewImage.Length,pd.purchasedShipNewImage.Length);i++){
					DataManager.Instance.purchasedShipNewImage[i] = pd.purchasedShipNewImage[i];
				}
				for (int i = 0; i  < Mathf.Min(DataManager.Instance.getHarpoonNewImage.Length,pd.getHarpoonNewImage.Length);i++){
					DataManager.Instance.getHarpoonNewImage[i] = pd.getHarpoonNewImage[i];
				}
				DataManager.Instance.equippedShipNum = pd.equippedShipNum;
				DataManager.Instance.equippedHarpoonNum = pd.equippedHarpoonNum;

				for (int i = 0; i  < Mathf.Min(DataManager.Instance.FishFarmNum.Length,pd.FishFarmNum.Length);i++){
					DataManager.Instance.FishFarmNum[i] = pd.FishFarmNum[i];
				}
				DataManager.Instance.maxTotalFishFarmNum = pd.maxTotalFishFarmNum	;
				DataManager.Instance.currentTotalFishFarmNum = pd.currentTotalFishFarmNum;
				DataManager.Instance.pooTime = pd.pooTime;
				DataManager.Instance.maxBottleVal = pd.maxBottleVal;
				DataManager.Instance.currentBottleVal = pd.currentBottleVal;
				DataManager.Instance.bottleUpgradeLevel = pd.bottleUpgradeLevel;
				DataManager.Instance.fishFarmUpgradeLevel = pd.fishFarmUpgradeLevel;
				DataManager.Instance.attackDamageLevel = pd.attackDamageLevel;
				DataManager.Instance.tapDamage = pd.tapDamage;
				DataManager.Instance.competeFishNum = pd.competeFishNum;

				DataManager.Instance.musicOFF = pd.musicOFF;
				DataManager.Instance.SFXOFF = pd.SFXOFF;

				for (int i = 0; i  < Mathf.Min(DataManager.Instance.unlockBook.Length,pd.unlockBook.Length);i++){
					DataManager.Instance.unlockBook[i] = pd.unlockBook[i];
				}

				DataManager.Instance.firstTutorialEnd = pd.firstTutorialEnd;
				DataManager.Instance.resultTutorialEnd = pd.resultTutorialEnd;
				DataManager.Instance.fishFarmTutorial = pd.fishFarmTutorial;
				DataManager.Instance.shopTutorial = pd.shopTutorial;
				DataManager.Instance.attackFishTutorialEnd = pd.attackFishTutorialEnd;

				for (int i = 0; i  < Mathf.Min(DataManager.Instance.achievementSuccess.Length,pd.achievementSuccess.Length);i++){
					DataManager.Instance.achievementSuccess[i] = pd.achievementSuccess[i];
				}

				DataManager.Instance.reviewPanel = pd.reviewPanel;
				DataManager.Instance.slimePanel = pd.slimePanel;

				DataManager.Instance.bestScore = pd.bestScore;
				DataManager.Instance.bestDistance = pd.bestDistance;
				DataManager.Instance.playNum = pd.playNum;

				DataManager.Instance.movieRestTime = pd.movieRestTime;
				DataManager.Instance.feverRestTime = pd.feverRestTime;

			} else {
				Debug.Log("No Save File");
				TempLoad();
			}
		} catch (Exception e){
			Debug.Log(e.Message);
			Debug.Log("load Temp file");
			TempLoad();
		}
	}

	/// <summary>
	/// Mirrors Load against the backup file. When that file is missing or unreadable, errorOccur is
	/// set and the PlayerPrefs string is parsed; if no string was saved, DataManager keeps its
	/// current values.
	/// </summary>
	public void TempLoad(){
		try {
			if (File.Exists(Application.persistentDataPath + "/playerInfoTemp.dat")) {
				Debug.Log("load");
				BinaryFormatter bf = new BinaryFormatter ();
				bf.Binder = new PlayerDataBinder();
				using FileStream fs = File.Open (Application.persistentDataPath + "/playerInfoTemp.dat", FileMode.Open);
				PlayerData pd = (PlayerData)bf.Deserialize (fs);

				fs.Close ();
				//プレイヤー情報
				DataManager.Instance.maxFuel = pd.maxFuel;
				DataManager.Instance.currentFuel = pd.currentFuel;
				DataManager.Instance.currentGold = pd.currentGold;
				DataManager.Instance.currentDiamond = pd.currentDiamond;
				for (int i = 0; i  < Mathf.Min(DataManager.Instance.purchasedShip.Length,pd.purchasedShip.Length);i++){
					DataManager.Instance.purchasedShip[i] = pd.purchasedShip[i];
				}
				for (int i = 0; i  < Mathf.Min(DataManager.Instance.getHarpoon.Length,pd.getHarpoon.Length);i++){
					DataManager.Instance.getHarpoon[i] = pd.getHarpoon[i];
				}
				for (int i = 0; i  < Mathf.Min(DataManager.Instance.purchasedShipNewImage.Length,pd.purchasedShipNewImage.Length);i++){
					DataManager.Instance.purchasedShipNewImage[i] = pd.purchasedShipNewImage[i];
				}
				for (int i = 0; i  < Mathf.Min(DataManager.Instance.getHarpoonNewImage.Length,pd.getHarpoonNewImage.Length);i++){
					DataManager.Instance.getHarpoonNewImage[i] = pd.getHarpoonNewImage[i];
				}
				DataManager.Instance.equippedShipNum = pd.equippedShipNum;
				DataManager.Instance.equippedHarpoonNum = pd.equippedHarpoonNum;

				for (int i = 0; i  < Mathf.Min(DataManager.Instance.FishFarmNum.Length,pd.FishFarmNum.Length);i++){
					DataManager.Instance.FishFarmNum[i] = pd.FishFarmNum[i];
				}
				DataManager.Instance.maxTotalFishFarmNum = pd.maxTotalFishFarmNum	;
				DataManager.Instance.currentTotalFishFarmNum = pd.currentTotalFishFarmNum;
				DataManager.Instance.pooTime = pd.pooTime;
				DataManager.Instance.maxBottleVal = pd.maxBottleVal;
				DataManager.Instance.currentBottleVal = pd.currentBottleVal;
				DataManager.Instance.bottleUpgradeLevel = pd.bottleUpgradeLevel;
				DataManager.Instance.fishFarmUpgradeLevel = pd.fishFarmUpgradeLevel;
				DataManager.Instance.attackDamageLevel = pd.attackDamageLevel;
				DataManager.Instance.tapDamage = pd.tapDamage;
				DataManager.Instance.competeFishNum = pd.competeFishNum;

				DataManager.Instance.musicOFF = pd.musicOFF;
				DataManager.Instance.SFXOFF = pd.SFXOFF;

				for (int i = 0; i  < Mathf.Min(DataManager.Instance.unlockBook.Length,pd.unlockBook.Length);i++){
					DataManager.Instance.unlockBook[i] = pd.unlockBook[i];
				}

				DataManager.Instance.firstTutorialEnd = pd.firstTutorialEnd;
				DataManager.Instance.resultTutorialEnd = pd.resultTutorialEnd;
				DataManager.Instance.fishFarmTutorial = pd.fishFarmTutorial;
				DataManager.Instance.shopTutorial = pd.shopTutorial;
				DataManager.Instance.attackFishTutorialEnd = pd.attackFishTutorialEnd;

				for (int i = 0; i  < Mathf.Min(DataManager.Instance.achievementSuccess.Length,pd.achievementSuccess.Length);i++){
					DataManager.Instance.achievementSuccess[i] = pd.achievementSuccess[i];
				}

				DataManager.Instance.reviewPanel = pd.reviewPanel;
				DataManager.Instance.slimePanel = pd.slimePanel;

				DataManager.Instance.bestScore = pd.bestScore;
				DataManager.Instance.bestDistance = pd.bestDistance;
				DataManager.Instance.playNum = pd.playNum;

				DataManager.Instance.movieRestTime = pd.movieRestTime;
				DataManager.Instance.feverRestTime = pd.feverRestTime;

			} else {
				errorOccur = true;
				LoadFromString(PlayerPrefs.GetString("SaveString"));
				Debug.Log("No Save File");
			}
		} catch (Exception e){
			Debug.Log(e.Message);
			errorOccur = true;
			LoadFromString(PlayerPrefs.GetString("SaveString"));
		}
	}


	/// <summary>
	/// Pausing saves, then asks the MovieImage and FeverButton objects, where present, to store
	/// their own timers. Resuming credits offline gold and restarts the interval, and in build
	/// index 1 it also messages Crane and FeverButton. The first resume callback only clears
	/// isFirst.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){
		if (pauseStatus) {
			Debug.Log("OnApplicationPause Time :" + Time.time); 
			// Time.time counts from app start, so a pause within the first second writes nothing.
			if (Time.time > 1){
				Debug.Log("OnApplicationPause inside Time :" + Time.time); 
				Save ();
				if (GameObject.Find("MovieImage") != null){
					GameObject.Find("MovieImage").SendMessage("SaveTimeData");
				}
				if (GameObject.Find("FeverButton") != null){
					GameObject.Find("FeverButton").SendMessage("SaveTimeDataForFever");
				}
			}
		} else {
			// Start has already done the launch-time credit, so only resumes after the first one
			// credit gold here.
			if (!isFirst){
				if (GameObject.Find("MovieImage") != null){
					GameObject.Find("MovieImage").SendMessage("ResumeGame");
				}
				AddFishFarmGold();
				SaveTimeData();
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1){
					GameObject.Find("Crane").SendMessage("AddPlatGold");
					GameObject.Find("Crane").SendMessage("ResetBottleGold");
					GameObject.Find("FeverButton").SendMessage("CheckFeverTimer");
				}
			}
			isFirst = false;
		}
	}

	/// <summary>
	/// Reads GetSaveString's format by fixed positions: 0-3 fuel, gold and diamond; 4-79 the four
	/// item arrays; 80-81 equipped numbers; 82-201 FishFarmNum; 202-213 twelve single values;
	/// 214-333 unlockBook; 334-338 tutorials; 339-343 achievements; 344-350 the last seven values,
	/// for 351 entries in all. The offsets assume array lengths 16, 22, 16, 22, 120, 120 and 5.
	/// </summary>
	public void LoadFromString(string savedData){
		// With no saved string there is nothing to parse, so DataManager keeps its current values.
		if (savedData == string.Empty) {
			return;
		}
		try {
			string[] allData = savedData.Split ('%');
			DataManager.Instance.maxFuel = Int32.Parse(allData[0]);
			DataManager.Instance.currentFuel = Int32.Parse(allData[1]);
			DataManager.Instance.currentGold = Int32.Parse(allData[2]);
			DataManager.Instance.currentDiamond = Int32.Parse(allData[3]);
			for (int i = 0; i < DataManager.Instance.purchasedShip.Length;i++){
				DataManager.Instance.purchasedShip[i] = Boolean.Parse(allData[4+i]);
			}
			for (int i = 0; i < DataManager.Instance.getHarpoon.Length;i++){
				DataManager.Instance.getHarpoon[i] = Boolean.Parse(allData[4+16+i]);
			}
			for (int i = 0; i < DataManager.Instance.purchasedShipNewImage.Length;i++){
				DataManager.Instance.purchasedShipNewImage[i] = Boolean.Parse(allData[4+16+22+i]);
			}
			for (int i = 0; i < DataManager.Instance.getHarpoonNewImage.Length;i++){
				DataManager.Instance.getHarpoonNewImage[i] = Boolean.Parse(allData[4+16+22+16+i]);
			}
			// Example: 4 + 16 + 22 + 16 + 22 = 80 is equippedShipNum, the first entry after the
			// four arrays.
			DataManager.Instance.equippedShipNum = Int32.Parse(allData[4+16+22+16+22]);
			DataManager.Instance.equippedHarpoonNum = Int32.Parse(allData[4+16+22+16+22+1]);
			for (int i = 0; i < DataManager.Instance.FishFarmNum.Length;i++){
				DataManager.Instance.FishFarmNum[i] = Int32.Parse(allData[4+16+22+16+22+1+1+i]);
			}
			DataManager.Instance.maxTotalFishFarmNum = Int32.Parse(allData[4+16+22+16+22+1+1+120]);
			DataManager.Instance.currentTotalFishFarmNum = Int32.Parse(allData[4+16+22+16+22+1+1+120+1]);
			DataManager.Instance.pooTime = float.Parse(allData[4+16+22+16+22+1+1+120+1+1]);
			DataManager.Instance.maxBottleVal = Int32.Parse(allData[4+16+22+16+22+1+1+120+1+1+1]);
			DataManager.Instance.currentBottleVal = Int32.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1]);
			DataManager.Instance.bottleUpgradeLevel = Int32.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1]);
			DataManager.Instance.fishFarmUpgradeLevel = Int32.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1]);
			DataManager.Instance.attackDamageLevel = Int32.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1]);
			DataManager.Instance.tapDamage = float.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1]);
			DataManager.Instance.competeFishNum = Int32.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1]);
			DataManager.Instance.musicOFF = Boolean.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1]);
			DataManager.Instance.SFXOFF = Boolean.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1]);
			for (int i = 0; i < DataManager.Instance.unlockBook.Length;i++){
				DataManager.Instance.unlockBook[i] = Boolean.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1+1+i]);
			}
			// 214 + 120 = 334, the first entry after unlockBook.
			DataManager.Instance.firstTutorialEnd = Boolean.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1+1+120]);
			DataManager.Instance.resultTutorialEnd = Boolean.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1+1+120+1]);
			DataManager.Instance.fishFarmTutorial = Boolean.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1+1+120+1+1]);
			DataManager.Instance.shopTutorial = Boolean.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1+1+120+1+1+1]);
			DataManager.Instance.attackFishTutorialEnd = Boolean.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1+1+120+1+1+1+1]);
			for (int i = 0; i < DataManager.Instance.achievementSuccess.Length;i++){
				DataManager.Instance.achievementSuccess[i] = Boolean.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1+1+120+1+1+1+1+1+i]);
			}
			DataManager.Instance.reviewPanel = Boolean.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1+1+120+1+1+1+1+1+5]);
			DataManager.Instance.slimePanel = Boolean.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1+1+120+1+1+1+1+1+5+1]);
			DataManager.Instance.bestScore = Int32.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1+1+120+1+1+1+1+1+5+1+1]);
			DataManager.Instance.bestDistance = float.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1+1+120+1+1+1+1+1+5+1+1+1]);
			DataManager.Instance.playNum = Int32.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1+1+120+1+1+1+1+1+5+1+1+1+1]);

			DataManager.Instance.movieRestTime = Int32.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1+1+120+1+1+1+1+1+5+1+1+1+1+1]);
			DataManager.Instance.feverRestTime = Int32.Parse(allData[4+16+22+16+22+1+1+120+1+1+1+1+1+1+1+1+1+1+1+1+120+1+1+1+1+1+5+1+1+1+1+1+1]);

		} catch (Exception e) {
			Debug.Log(e.Message);
		}
	}

	/// <summary>
	/// Writes fields in the exact order LoadFromString reads them, each followed by '%' except the
	/// last, so splitting yields 351 entries. Bool values print as True or False, which
	/// Boolean.Parse accepts. A field added here must be read at the matching position in
	/// LoadFromString.
	/// </summary>
	public string GetSaveString(){
		string savedData = String.Empty;
		//プレイヤー情報
		savedData += DataManager.Instance.maxFuel.ToString() + '%'
			+ DataManager.Instance.currentFuel.ToString() + '%'
			+ DataManager.Instance.currentGold.ToString() + '%'
			+ DataManager.Instance.currentDiamond.ToString() + '%';
		for (int i = 0; i < DataManager.Instance.purchasedShip.Length;i++){
			savedData += DataManager.Instance.purchasedShip[i].ToString() + '%';
		}
		for (int i = 0; i < DataManager.Instance.getHarpoon.Length;i++){
			savedData += DataManager.Instance.getHarpoon[i].ToString() + '%';
		}
		for (int i = 0; i < DataManager.Instance.purchasedShipNewImage.Length;i++){
			savedData += DataManager.Instance.purchasedShipNewImage[i].ToString() + '%';
		}
		for (int i = 0; i < DataManager.Instance.getHarpoonNewImage.Length;i++){
			savedData += DataManager.Instance.getHarpoonNewImage[i].ToString() + '%';
		}

		savedData += DataManager.Instance.equippedShipNum.ToString() + '%'					
			+ DataManager.Instance.equippedHarpoonNum.ToString() + '%';
		for (int i = 0; i < DataManager.Instance.FishFarmNum.Length;i++){
			savedData += DataManager.Instance.FishFarmNum[i].ToString() + '%';
		}
		savedData += DataManager.Instance.maxTotalFishFarmNum.ToString() + '%'
			+ DataManager.Instance.currentTotalFishFarmNum.ToString() + '%'
			+ DataManager.Instance.pooTime.ToString() + '%'
			+ DataManager.Instance.maxBottleVal.ToString() + '%'
			+ DataManager.Instance.currentBottleVal.ToString() + '%'
			+ DataManager.Instance.bottleUpgradeLevel.ToString() + '%'
			+ DataManager.Instance.fishFarmUpgradeLevel.ToString() + '%'
			+ DataManager.Instance.attackDamageLevel.ToString() + '%'
			+ DataManager.Instance.tapDamage.ToString() + '%'
			+ DataManager.Instance.competeFishNum.ToString() + '%'
			+ DataManager.Instance.musicOFF.ToString() + '%'
			+ DataManager.Instance.SFXOFF.ToString() + '%';
		for (int i = 0; i < DataManager.Instance.unlockBook.Length;i++){
			savedData += DataManager.Instance.unlockBook[i].ToString() + '%';
		}
		savedData += DataManager.Instance.firstTutorialEnd.ToString() + '%'
			+ DataManager.Instance.resultTutorialEnd.ToString() + '%'
			+ DataManager.Instance.fishFarmTutorial.ToString() + '%'
			+ DataManager.Instance.shopTutorial.ToString() + '%'
			+ DataManager.Instance.attackFishTutorialEnd.ToString() + '%';
		for (int i = 0; i < DataManager.Instance.achievementSuccess.Length;i++){
			savedData += DataManager.Instance.achievementSuccess[i].ToString() + '%';
		}
		savedData += DataManager.Instance.reviewPanel.ToString() + '%'
			+ DataManager.Instance.slimePanel.ToString() + '%'
			+ DataManager.Instance.bestScore.ToString() + '%'
			+ DataManager.Instance.bestDistance.ToString() + '%'
			+ DataManager.Instance.playNum.ToString() + '%'
			+ DataManager.Instance.movieRestTime.ToString() + '%'
			+ DataManager.Instance.feverRestTime.ToString();

		return savedData;

	}
}
