/*
 * Builds the stat bars on the ship and harpoon screens. Start first reads each harpoon prefab's
 * collider radius, rotate speed and weight into harpoonInfo, then maps each harpoon and ship stat
 * onto 0–1 with the Min/Max constants below. Each result drives both an Image fill and a number
 * label. The ship rows are filled twice, once for the shop graphs and once for the inventory
 * graphs, and both read the same shipInfo entry at the same index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ShipAndHarpoonInfo : MonoBehaviour {
	/// <summary>
	/// Index-aligned with harpoonInfoGraph: Start reads harpoonInfo[i] for every graph, so this
	/// array needs at least as many entries as there are graphs.
	/// </summary>
	public HarpoonController[] harpoonPrefab;

	/// <summary>
	/// Each Min/Max pair maps a stat to 0–1 as (value − Min) / (Max − Min). For example, a radius
	/// of 0.4 gives (0.4 − 0.01) / 0.77 ≈ 0.51, shown as 50.
	/// </summary>
	public const float MaxColliderSize = 0.78f;	//icollder Size 최고값.
	public const float MaxRotateSpeed = 110;	//rotate Size 최고값.
	public const float MaxSpeed = 4.3f;

	public const float MinColliderSize = 0.01f;	//콜리더 Size 최소값.
	public const float MinRotateSpeed = 60;	//rotate Size 최소값.
	public const float MinSpeed = 1.1f;

	/// <summary>
	/// MinShipConsume is larger than MaxShipConsume because a lower consumption value rates higher.
	/// The bar compares reciprocals, so 1/0.34 ≈ 2.94 maps to 0 and 1/0.2 = 5 maps to 1.
	/// </summary>
	public const float MaxShipFuel = 700;
	public const float MaxShipSpeed = 4.3f;
	public const float MaxShipConsume = 0.2f;

	public const float MinShipFuel = 80;
	public const float MinShipSpeed = 1.3f;
	public const float MinShipConsume = 0.34f;

	public HarpoonInfoGraph[] harpoonInfoGraph;
	public ShipInfoGraph[] shipInfoGraph;
	public ShipInfoGraph[] shipInfoGraph_inventory;
	
	public ShipInfo[] shipInfo;
	/// <summary>
	/// Filled once by SetHarpoonInfo in prefab order and never cleared, so its indices match
	/// harpoonPrefab.
	/// </summary>
	List<HarpoonInfo> harpoonInfo = new List<HarpoonInfo>();
	
	void Start() {
		// Must run before the loops, because they index into harpoonInfo.
		SetHarpoonInfo();

		for (int i = 0; i < harpoonInfoGraph.Length; i++)
		{
			// The label is truncated, not rounded, and it is not clamped, so a stat outside
			// Min..Max prints below 0 or above 100. The fill is clamped by Image.
			harpoonInfoGraph[i].colliderNumberText.text = "" + (int)((harpoonInfo[i].colliderSize - MinColliderSize) / (MaxColliderSize - MinColliderSize) * 100);
			harpoonInfoGraph[i].colliderGraphFill.fillAmount = (harpoonInfo[i].colliderSize - MinColliderSize) / (MaxColliderSize - MinColliderSize);

			harpoonInfoGraph[i].rotateNumberText.text = "" + (int)((harpoonInfo[i].rotateSpeed - MinRotateSpeed) / (MaxRotateSpeed - MinRotateSpeed) * 100);
			harpoonInfoGraph[i].rotateGraphFill.fillAmount = (harpoonInfo[i].rotateSpeed - MinRotateSpeed) / (MaxRotateSpeed - MinRotateSpeed);

			harpoonInfoGraph[i].speedNumberText.text = "" + (int)((harpoonInfo[i].speed - MinSpeed) / (MaxSpeed - MinSpeed) * 100);
			harpoonInfoGraph[i].speedGraphFill.fillAmount = (harpoonInfo[i].speed - MinSpeed) / (MaxSpeed - MinSpeed);
		}
		for (int i = 0; i < shipInfoGraph.Length; i++)
		{
			// Only rows with all three labels assigned are updated. The fill Images are used
			// without a check, so they must be set on those rows.
			if (shipInfoGraph[i].maxFuelText && shipInfoGraph[i].shipSpeedText && shipInfoGraph[i].consumeFuelSpeedText)
			{
				shipInfoGraph[i].maxFuelText.text = "" + shipInfo[i].maxFuel;
				shipInfoGraph[i].maxFuelGraphFill.fillAmount = (shipInfo[i].maxFuel - MinShipFuel) / (MaxShipFuel - MinShipFuel);

				shipInfoGraph[i].shipSpeedText.text = "" + shipInfo[i].shipSpeed.ToString("f1") + "m/s";
				shipInfoGraph[i].shipSpeedGraphFill.fillAmount = (shipInfo[i].shipSpeed - MinShipSpeed) / (MaxShipSpeed - MinShipSpeed);

				// The label shows the reciprocal per second. A consumeFuelSpeed of 0.25 prints
				// "4.0/s".
				shipInfoGraph[i].consumeFuelSpeedText.text = "" + (1.0f / shipInfo[i].consumeFuelSpeed).ToString("f1") + "/s";
				// With consumeFuelSpeed 0.25, the fill is (4 − 2.94) / (5 − 2.94) ≈ 0.51.
				shipInfoGraph[i].consumeFuelSpeedGraphFill.fillAmount = ((1.0f / shipInfo[i].consumeFuelSpeed) - (1.0f / MinShipConsume)) / ((1.0f / MaxShipConsume) - (1.0f / MinShipConsume));
			}
		}

		// Same mapping as the loop above, for the inventory copies of the graphs. Both loops index
		// shipInfo by i.
		for (int i = 0; i < shipInfoGraph_inventory.Length; i++)
		{
			if (shipInfoGraph_inventory[i].maxFuelText && shipInfoGraph_inventory[i].shipSpeedText && shipInfoGraph_inventory[i].consumeFuelSpeedText)
			{
				shipInfoGraph_inventory[i].maxFuelText.text = "" + shipInfo[i].maxFuel;
				shipInfoGraph_inventory[i].maxFuelGraphFill.fillAmount = (shipInfo[i].maxFuel - MinShipFuel) / (MaxShipFuel - MinShipFuel);

				shipInfoGraph_inventory[i].shipSpeedText.text = "" + shipInfo[i].shipSpeed.ToString("f1") + "m/s";
				shipInfoGraph_inventory[i].shipSpeedGraphFill.fillAmount = (shipInfo[i].shipSpeed - MinShipSpeed) / (MaxShipSpeed - MinShipSpeed);

				shipInfoGraph_inventory[i].consumeFuelSpeedText.text = "" + (1.0f / shipInfo[i].consumeFuelSpeed).ToString("f1") + "/s";
				shipInfoGraph_inventory[i].consumeFuelSpeedGraphFill.fillAmount = ((1.0f / shipInfo[i].consumeFuelSpeed) - (1.0f / MinShipConsume)) / ((1.0f / MaxShipConsume) - (1.0f / MinShipConsume));
			}
		}
	}
	void SetHarpoonInfo() {
		for (int i = 0; i < harpoonPrefab.Length; i++)
			harpoonInfo.Add( new HarpoonInfo(harpoonPrefab[i].GetComponent<CircleCollider2D>().radius, harpoonPrefab[i].rotateSpeed, harpoonPrefab[i].harpoonWeight));
	}

	public struct HarpoonInfo {
		public HarpoonInfo(float _colliderSize, float _rotateSpeed, float _speed) {
			colliderSize = _colliderSize;
			rotateSpeed = _rotateSpeed;
			// A weight of 0.5 gives speed 2.0, which the bar maps to (2.0 − 1.1) / 3.2 ≈ 0.28,
			// shown as 28. A zero weight gives infinity.
			speed = (1.0f / _speed);
		}
		public float colliderSize;	//작살 크기
		public float rotateSpeed;	//회전 속도
		public float speed;			//이동 속도
	}

	[System.Serializable]
	public class HarpoonInfoGraph {
		public Text colliderNumberText;
		public Image colliderGraphFill;

		public Text rotateNumberText;
		public Image rotateGraphFill;

		public Text speedNumberText;
		public Image speedGraphFill;
	}

	[System.Serializable]
	public class ShipInfo {
		public int maxFuel;			//연료량.
		public float shipSpeed;		//배의 스피드
		public float consumeFuelSpeed;		//연료 소모 속도
	}

	[System.Serializable]
	public class ShipInfoGraph {
		public Text maxFuelText;
		public Image maxFuelGraphFill;

		public Text shipSpeedText;
		public Image shipSpeedGraphFill;

		public Text consumeFuelSpeedText;
		public Image consumeFuelSpeedGraphFill;
	}
}
