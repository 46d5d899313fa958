/*
 * Spawns fish, obstacles and pickups ahead of the ship in distance bands as the run goes on. Each
 * category has a prefab array, a spawn rate per band and a list of band boundaries, and Start
 * turns every band into a ready-made ObjSpawn enumerator. GameStart, called from outside after
 * Start, schedules one band-selection method per category by name with Invoke. That method finds
 * the band that gameManager.moveDistance falls in and starts that band's enumerator, or polls
 * again a second later. The enumerator spawns random prefabs at random spawn points while the
 * distance stays inside its band, then invokes the selection method again so the next band takes
 * over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity calls Awake and then Start; both must have run before GameStart's invoked methods fire,
/// since those methods read gameManager and the enumerator arrays filled there.
/// </summary>
public class Spawner : MonoBehaviour
{
    /// <summary>
    /// Set the first time SpecialFuelSpawn places its fuel and never cleared in this class, so that
    /// bonus spawn happens at most once per Spawner instance.
    /// </summary>
    private bool isSpecialFuelSpawn = false;

    /// <summary>
    /// Prefab pools are indexed by the ObjStartNum to ObjEndNum ranges passed in Start. basicFish
    /// needs at least 15 entries, since its last band picks index 13 or 14. A missing entry fails
    /// only when ObjSpawn picks it, not at startup.
    /// </summary>
    public GameObject[] basicFish;
    /// <summary>
    /// Bad fish bands draw indices up to 6, so this needs at least 7 prefabs.
    /// </summary>
    public GameObject[] badFish;
    /// <summary>
    /// Gold fish bands reach index 8, so this needs at least 9 prefabs.
    /// </summary>
    public GameObject[] goldFish;
    /// <summary>
    /// Big fish bands reach index 6, so this needs at least 7 prefabs.
    /// </summary>
    public GameObject[] bigFish;
    /// <summary>
    /// Attack fish bands reach index 4, so this needs at least 5 prefabs.
    /// </summary>
    public GameObject[] attackFish;
    /// <summary>
    /// Octopus bands reach index 3, so this needs at least 4 prefabs.
    /// </summary>
    public GameObject[] octopus;
    /// <summary>
    /// Every seaweed band uses index 0 only.
    /// </summary>
    public GameObject[] seaweed;
    /// <summary>
    /// Stone bands reach index 5, so this needs at least 6 prefabs.
    /// </summary>
    public GameObject[] stone;
    /// <summary>
    /// Fuel bands and SpecialFuelSpawn use only index 0.
    /// </summary>
    public GameObject[] fuel;
    /// <summary>
    /// Poision bands reach index 4, so this needs at least 5 prefabs.
    /// </summary>
    public GameObject[] poision;

    /// <summary>
    /// These are spawn points, and only their positions are read. ObjSpawn draws an index from
    /// spawnStartNum up to but not including spawnEndNum. The largest spawnEndNum in Start is 7, so
    /// this must hold at least 7 transforms (indices 0 to 6). SpecialFuelSpawn uses index 5.
    /// </summary>
    public Transform[] spawnRight;

    /// <summary>
    /// Base wait in seconds between spawns, one entry per band; entry i feeds band i's enumerator.
    /// Minimum lengths: basicFish 15, badFish 12, goldFish and bigFish 10, attackFish 9, octopus,
    /// seaweed and stone 6, fuel and poision 5. ObjSpawn jitters this value and scales it by ship
    /// speed.
    /// </summary>
    public float[] basicFishSpawnRate;
    public float[] badFishSpawnRate;
    public float[] goldFishSpawnRate;
    public float[] bigFishSpawnRate;
    public float[] attackFishSpawnRate;
    public float[] octopusSpawnRate;
    public float[] seaweedSpawnRate;
    public float[] stoneSpawnRate;
    public float[] fuelSpawnRate;
    public float[] poisionSpawnRate;


    /// <summary>
    /// Band boundaries in moveDistance units. Band i covers distance[i] inclusive to distance[i+1]
    /// exclusive, so each array needs one more entry than its band count: 16 for basicFish, 13 for
    /// badFish, 11 for gold and big, 10 for attack, 7 for octopus, seaweed and stone, 6 for fuel
    /// and poision. A band whose end is not above its start matches no distance. Entry 0 also sets
    /// GameStart's first delay.
    /// </summary>
    public float[] basicFishSpawnDistance;
    public float[] badFishSpawnDistance;
    public float[] goldFishSpawnDistance;
    public float[] bigFishSpawnDistance;
    public float[] attackFishSpawnDistance;
    public float[] octopusSpawnDistance;
    public float[] seaweedSpawnDistance;
    public float[] stoneSpawnDistance;
    public float[] fuelSpawnDistance;
    public float[] poisionSpawnDistance;

    /// <summary>
    /// Found by object name in Awake. Its moveDistance picks the band and ends each spawn loop.
    /// </summary>
    GameManager gameManager;

    /// <summary>
    /// One enumerator per band, with array sizes matching the band counts, filled in Start. Each
    /// slot holds a single iterator object, and StartCoroutine runs that same instance. The arrays
    /// must be filled before any SpawnSetting method runs.
    /// </summary>
    IEnumerator[] basicFishCor = new IEnumerator[15];
    IEnumerator[] badFishCor = new IEnumerator[12];
    IEnumerator[] goldFishCor = new IEnumerator[10];
    IEnumerator[] bigFishCor = new IEnumerator[10];
    IEnumerator[] attackFishCor = new IEnumerator[9];
    IEnumerator[] octopusCor = new IEnumerator[6];
    IEnumerator[] seaweedCor = new IEnumerator[6];
    IEnumerator[] stoneCor = new IEnumerator[6];
    IEnumerator[] fuelCor = new IEnumerator[5];
    IEnumerator[] poisionCor = new IEnumerator[5];

    private void Awake()
    {
        // Needs an active scene object named GameManager that carries a GameManager component;
        // GameObject.Find returns null otherwise, and the GetComponent call then throws. Running
        // this in Awake makes the reference exist before Start and GameStart.
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Calling the iterator method here runs none of its body. It only stores the arguments, so
    /// rate and boundary values are read once at Start, and later Inspector edits to these arrays
    /// do not reach existing enumerators. Argument order is: prefab array, first and last prefab
    /// index (both inclusive), first and end spawn point (end exclusive), base rate, band start and
    /// end distance, and the name of the method to invoke when the band ends.
    /// </summary>
    private void Start()
    {
        // basicFish
        basicFishCor[0] = ObjSpawn(basicFish, 0, 0, 1, 7, basicFishSpawnRate[0], basicFishSpawnDistance[0], basicFishSpawnDistance[1], 
            "BasicFishSpawnSetting");
        // Each of the first 13 basic fish bands uses only the prefab whose index matches the band,
        // always at spawn points 1 to 6.
        basicFishCor[1] = ObjSpawn(basicFish, 1, 1, 1, 7, basicFishSpawnRate[1], basicFishSpawnDistance[1], basicFishSpawnDistance[2],
            "BasicFishSpawnSetting");
        basicFishCor[2] = ObjSpawn(basicFish, 2, 2, 1, 7, basicFishSpawnRate[2], basicFishSpawnDistance[2], basicFishSpawnDistance[3],
            "BasicFishSpawnSetting");
        basicFishCor[3] = ObjSpawn(basicFish, 3, 3, 1, 7, basicFishSpawnRate[3], basicFishSpawnDistance[3], basicFishSpawnDistance[4],
            "BasicFishSpawnSetting");
        basicFishCor[4] = ObjSpawn(basicFish, 4, 4, 1, 7, basicFishSpawnRate[4], basicFishSpawnDistance[4], basicFishSpawnDistance[5],
            "BasicFishSpawnSetting");
        basicFishCor[5] = ObjSpawn(basicFish, 5, 5, 1, 7, basicFishSpawnRate[5], basicFishSpawnDistance[5], basicFishSpawnDistance[6],
            "BasicFishSpawnSetting");
        basicFishCor[6] = ObjSpawn(basicFish, 6, 6, 1, 7, basicFishSpawnRate[6], basicFishSpawnDistance[6], basicFishSpawnDistance[7],
            "BasicFishSpawnSetting");
        basicFishCor[7] = ObjSpawn(basicFish, 7, 7, 1, 7, basicFishSpawnRate[7], basicFishSpawnDistance[7], basicFishSpawnDistance[8],
            "BasicFishSpawnSetting");
        basicFishCor[8] = ObjSpawn(basicFish, 8, 8, 1, 7, basicFishSpawnRate[8], basicFishSpawnDistance[8], basicFishSpawnDistance[9],
            "BasicFishSpawnSetting");
        basicFishCor[9] = ObjSpawn(basicFish, 9, 9, 1, 7, basicFishSpawnRate[9], basicFishSpawnDistance[9], basicFishSpawnDistance[10],
            "BasicFishSpawnSetting");
        basicFishCor[10] = ObjSpawn(basicFish, 10, 10, 1, 7, basicFishSpawnRate[10], basicFishSpawnDistance[10], basicFishSpawnDistance[11],
            "BasicFishSpawnSetting");
        basicFishCor[11] = ObjSpawn(basicFish, 11, 11, 1, 7, basicFishSpawnRate[11], basicFishSpawnDistance[11], basicFishSpawnDistance[12],
            "BasicFishSpawnSetting");
        basicFishCor[12] = ObjSpawn(basicFish, 12, 12, 1, 7, basicFishSpawnRate[12], basicFishSpawnDistance[12], basicFishSpawnDistance[13],
            "BasicFishSpawnSetting");
        // From here the prefab range widens to two: band 13 draws prefab 12 or 13, and band 14
        // draws 13 or 14.
        basicFishCor[13] = ObjSpawn(basicFish, 12, 13, 1, 7, basicFishSpawnRate[13], basicFishSpawnDistance[13], basicFishSpawnDistance[14],
            "BasicFishSpawnSetting");
        basicFishCor[14] = ObjSpawn(basicFish, 13, 14, 1, 7, basicFishSpawnRate[14], basicFishSpawnDistance[14], basicFishSpawnDistance[15],
            "BasicFishSpawnSetting");

        //badFish
        badFishCor[0] = ObjSpawn(badFish, 0, 0, 0, 4, badFishSpawnRate[0], badFishSpawnDistance[0], badFishSpawnDistance[1],
            "BadFishSpawnSetting");
        // Bad fish use spawn points 0 to 3 only, because the end value 4 is exclusive.
        badFishCor[1] = ObjSpawn(badFish, 1, 1, 0, 4, badFishSpawnRate[1], badFishSpawnDistance[1], badFishSpawnDistance[2],
            "BadFishSpawnSetting");
        badFishCor[2] = ObjSpawn(badFish, 2, 2, 0, 4, badFishSpawnRate[2], badFishSpawnDistance[2], badFishSpawnDistance[3],
            "BadFishSpawnSetting");
        badFishCor[3] = ObjSpawn(badFish, 3, 3, 0, 4, badFishSpawnRate[3], badFishSpawnDistance[3], badFishSpawnDistance[4],
            "BadFishSpawnSetting");
        // Bands 3 to 5 share prefab 3, and bands 6 and 7 share prefab 4, so those bands differ
        // only by rate and distance.
        badFishCor[4] = ObjSpawn(badFish, 3, 3, 0, 4, badFishSpawnRate[4], badFishSpawnDistance[4], badFishSpawnDistance[5],
            "BadFishSpawnSetting");
        badFishCor[5] = ObjSpawn(badFish, 3, 3, 0, 4, badFishSpawnRate[5], badFishSpawnDistance[5], badFishSpawnDistance[6],
            "BadFishSpawnSetting");
        badFishCor[6] = ObjSpawn(badFish, 4, 4, 0, 4, badFishSpawnRate[6], badFishSpawnDistance[6], badFishSpawnDistance[7],
            "BadFishSpawnSetting");
        badFishCor[7] = ObjSpawn(badFish, 4, 4, 0, 4, badFishSpawnRate[7], badFishSpawnDistance[7], badFishSpawnDistance[8],
            "BadFishSpawnSetting");
        badFishCor[8] = ObjSpawn(badFish, 5, 5, 0, 4, badFishSpawnRate[8], badFishSpawnDistance[8], badFishSpawnDistance[9],
            "BadFishSpawnSetting");
        badFishCor[9] = ObjSpawn(badFish, 5, 5, 0, 4, badFishSpawnRate[9], badFishSpawnDistance[9], badFishSpawnDistance[10],
            "BadFishSpawnSetting");
        // The last two bad fish bands pick between prefabs 5 and 6.
        badFishCor[10] = ObjSpawn(badFish, 5, 6, 0, 4, badFishSpawnRate[10], badFishSpawnDistance[10], badFishSpawnDistance[11],
            "BadFishSpawnSetting");
        badFishCor[11] = ObjSpawn(badFish, 5, 6, 0, 4, badFishSpawnRate[11], badFishSpawnDistance[11], badFishSpawnDistance[12],
            "BadFishSpawnSetting");

        //goldFish
        goldFishCor[0] = ObjSpawn(goldFish, 0, 0, 4, 7, goldFishSpawnRate[0], goldFishSpawnDistance[0], goldFishSpawnDistance[1],
            "GoldFishSpawnSetting");
        // Gold fish start at spawn points 4 to 6, and the prefab range grows from one choice to
        // five (indices 4 to 8 in band 9).
        goldFishCor[1] = ObjSpawn(goldFish, 1, 1, 4, 7, goldFishSpawnRate[1], goldFishSpawnDistance[1], goldFishSpawnDistance[2],
            "GoldFishSpawnSetting");
        goldFishCor[2] = ObjSpawn(goldFish, 1, 2, 4, 7, goldFishSpawnRate[2], goldFishSpawnDistance[2], goldFishSpawnDistance[3],
            "GoldFishSpawnSetting");
        goldFishCor[3] = ObjSpawn(goldFish, 2, 3, 4, 7, goldFishSpawnRate[3], goldFishSpawnDistance[3], goldFishSpawnDistance[4],
            "GoldFishSpawnSetting");
        goldFishCor[4] = ObjSpawn(goldFish, 2, 4, 4, 7, goldFishSpawnRate[4], goldFishSpawnDistance[4], goldFishSpawnDistance[5],
            "GoldFishSpawnSetting");
        goldFishCor[5] = ObjSpawn(goldFish, 2, 5, 4, 7, goldFishSpawnRate[5], goldFishSpawnDistance[5], goldFishSpawnDistance[6],
            "GoldFishSpawnSetting");
        // Band 6 narrows the spawn points to 5 and 6. From band 7 on, a start of 6 and an end of 7
        // leave only point 6.
        goldFishCor[6] = ObjSpawn(goldFish, 3, 6, 5, 7, goldFishSpawnRate[6], goldFishSpawnDistance[6], goldFishSpawnDistance[7],
            "GoldFishSpawnSetting");
        goldFishCor[7] = ObjSpawn(goldFish, 3, 7, 6, 7, goldFishSpawnRate[7], goldFishSpawnDistance[7], goldFishSpawnDistance[8],
            "GoldFishSpawnSetting");
        goldFishCor[8] = ObjSpawn(goldFish, 4, 7, 6, 7, goldFishSpawnRate[8], goldFishSpawnDistance[8], goldFishSpawnDistance[9],
            "GoldFishSpawnSetting");
        goldFishCor[9] = ObjSpawn(goldFish, 4, 8, 6, 7, goldFishSpawnRate[9], goldFishSpawnDistance[9], goldFishSpawnDistance[10],
            "GoldFishSpawnSetting");

        //bigFish
        bigFishCor[0] = ObjSpawn(bigFish, 0, 0, 5, 7, bigFishSpawnRate[0], bigFishSpawnDistance[0], bigFishSpawnDistance[1],
            "BigFishSpawnSetting");
        // Big fish use spawn points 5 and 6 for bands 0 to 3.
        bigFishCor[1] = ObjSpawn(bigFish, 1, 1, 5, 7, bigFishSpawnRate[1], bigFishSpawnDistance[1], bigFishSpawnDistance[2],
            "BigFishSpawnSetting");
        bigFishCor[2] = ObjSpawn(bigFish, 1, 2, 5, 7, bigFishSpawnRate[2], bigFishSpawnDistance[2], bigFishSpawnDistance[3],
            "BigFishSpawnSetting");
        bigFishCor[3] = ObjSpawn(bigFish, 1, 3, 5, 7, bigFishSpawnRate[3], bigFishSpawnDistance[3], bigFishSpawnDistance[4],
            "BigFishSpawnSetting");
        // From band 4 on, spawnStartNum 6 leaves point 6 as the only spawn point.
        bigFishCor[4] = ObjSpawn(bigFish, 2, 3, 6, 7, bigFishSpawnRate[4], bigFishSpawnDistance[4], bigFishSpawnDistance[5],
            "BigFishSpawnSetting");
        bigFishCor[5] = ObjSpawn(bigFish, 2, 4, 6, 7, bigFishSpawnRate[5], bigFishSpawnDistance[5], bigFishSpawnDistance[6],
            "BigFishSpawnSetting");
        bigFishCor[6] = ObjSpawn(bigFish, 2, 4, 6, 7, bigFishSpawnRate[6], bigFishSpawnDistance[6], bigFishSpawnDistance[7],
            "BigFishSpawnSetting");
        bigFishCor[7] = ObjSpawn(bigFish, 2, 5, 6, 7, bigFishSpawnRate[7], bigFishSpawnDistance[7], bigFishSpawnDistance[8],
            "BigFishSpawnSetting");
        bigFishCor[8] = ObjSpawn(bigFish, 3, 5, 6, 7, bigFishSpawnRate[8], bigFishSpawnDistance[8], bigFishSpawnDistance[9],
            "BigFishSpawnSetting");
        bigFishCor[9] = ObjSpawn(bigFish, 3, 6, 6, 7, bigFishSpawnRate[9], bigFishSpawnDistance[9], bigFishSpawnDistance[10],
            "BigFishSpawnSetting");

        //attackFish
        attackFishCor[0] = ObjSpawn(attackFish, 0, 0, 2, 7, attackFishSpawnRate[0], attackFishSpawnDistance[0], attackFishSpawnDistance[1],
            "AttackFishSpawnSetting");
        // Attack fish keep spawn points 2 to 6 throughout. The prefab range alternates between one
        // and two choices as the bands advance and ends with prefab 4 alone.
        attackFishCor[1] = ObjSpawn(attackFish, 0, 1, 2, 7, attackFishSpawnRate[1], attackFishSpawnDistance[1], attackFishSpawnDistance[2],
            "AttackFishSpawnSetting");
        attackFishCor[2] = ObjSpawn(attackFish, 1, 1, 2, 7, attackFishSpawnRate[2], attackFishSpawnDistance[2], attackFishSpawnDistance[3],
            "AttackFishSpawnSetting");
        attackFishCor[3] = ObjSpawn(attackFish, 1, 2, 2, 7, attackFishSpawnRate[3], attackFishSpawnDistance[3], attackFishSpawnDistance[4],
            "AttackFishSpawnSetting");
        attackFishCor[4] = ObjSpawn(attackFish, 2, 2, 2, 7, attackFishSpawnRate[4], attackFishSpawnDistance[4], attackFishSpawnDistance[5],
            "AttackFishSpawnSetting");
        attackFishCor[5] = ObjSpawn(attackFish, 2, 3, 2, 7, attackFishSpawnRate[5], attackFishSpawnDistance[5], attackFishSpawnDistance[6],
            "AttackFishSpawnSetting");
        attackFishCor[6] = ObjSpawn(attackFish, 3, 3, 2, 7, attackFishSpawnRate[6], attackFishSpawnDistance[6], attackFishSpawnDistance[7],
            "AttackFishSpawnSetting");
        attackFishCor[7] = ObjSpawn(attackFish, 3, 4, 2, 7, attackFishSpawnRate[7], attackFishSpawnDistance[7], attackFishSpawnDistance[8],
            "AttackFishSpawnSetting");
        attackFishCor[8] = ObjSpawn(attackFish, 4, 4, 2, 7, attackFishSpawnRate[8], attackFishSpawnDistance[8], attackFishSpawnDistance[9],
            "AttackFishSpawnSetting");


        //octopus
        octopusCor[0] = ObjSpawn(octopus, 0, 0, 2, 7, octopusSpawnRate[0], octopusSpawnDistance[0], octopusSpawnDistance[1],
            "OctopusSpawnSetting");
        // Octopus bands also use spawn points 2 to 6, with prefabs up to index 3.
        octopusCor[1] = ObjSpawn(octopus, 0, 1, 2, 7, octopusSpawnRate[1], octopusSpawnDistance[1], octopusSpawnDistance[2],
            "OctopusSpawnSetting");
        octopusCor[2] = ObjSpawn(octopus, 1, 2, 2, 7, octopusSpawnRate[2], octopusSpawnDistance[2], octopusSpawnDistance[3],
            "OctopusSpawnSetting");
        octopusCor[3] = ObjSpawn(octopus, 2, 2, 2, 7, octopusSpawnRate[3], octopusSpawnDistance[3], octopusSpawnDistance[4],
            "OctopusSpawnSetting");
        octopusCor[4] = ObjSpawn(octopus, 2, 3, 2, 7, octopusSpawnRate[4], octopusSpawnDistance[4], octopusSpawnDistance[5],
            "OctopusSpawnSetting");
        octopusCor[5] = ObjSpawn(octopus, 3, 3, 2, 7, octopusSpawnRate[5], octopusSpawnDistance[5], octopusSpawnDistance[6],
            "OctopusSpawnSetting");
        
        //seaweed
        seaweedCor[0] = ObjSpawn(seaweed, 0, 0, 2, 7, seaweedSpawnRate[0], seaweedSpawnDistance[0], seaweedSpawnDistance[1],
            "SeaweedSpawnSetting");
        // Every seaweed band spawns prefab 0 at points 2 to 6; only the rate and the band distance
        // differ between them.
        seaweedCor[1] = ObjSpawn(seaweed, 0, 0, 2, 7, seaweedSpawnRate[1], seaweedSpawnDistance[1], seaweedSpawnDistance[2],
            "SeaweedSpawnSetting");
        seaweedCor[2] = ObjSpawn(seaweed, 0, 0, 2, 7, seaweedSpawnRate[2], seaweedSpawnDistance[2], seaweedSpawnDistance[3],
            "SeaweedSpawnSetting");
        seaweedCor[3] = ObjSpawn(seaweed, 0, 0, 2, 7, seaweedSpawnRate[3], seaweedSpawnDistance[3], seaweedSpawnDistance[4],
            "SeaweedSpawnSetting");
        seaweedCor[4] = ObjSpawn(seaweed, 0, 0, 2, 7, seaweedSpawnRate[4], seaweedSpawnDistance[4], seaweedSpawnDistance[5],
            "SeaweedSpawnSetting");
        seaweedCor[5] = ObjSpawn(seaweed, 0, 0, 2, 7, seaweedSpawnRate[5], seaweedSpawnDistance[5], seaweedSpawnDistance[6],
            "SeaweedSpawnSetting");

        //stone
        stoneCor[0] = ObjSpawn(stone, 0, 1, 2, 6, stoneSpawnRate[0], stoneSpawnDistance[0], stoneSpawnDistance[1],
            "StoneSpawnSetting");
        // Stone uses spawnEndNum 6, so its points are 2 to 5 and never 6. Its first band already
        // picks from prefabs 0 and 1.
        stoneCor[1] = ObjSpawn(stone, 0, 2, 2, 6, stoneSpawnRate[1], stoneSpawnDistance[1], stoneSpawnDistance[2],
            "StoneSpawnSetting");
        stoneCor[2] = ObjSpawn(stone, 1, 3, 2, 6, stoneSpawnRate[2], stoneSpawnDistance[2], stoneSpawnDistance[3],
            "StoneSpawnSetting");
        stoneCor[3] = ObjSpawn(stone, 2, 4, 2, 6, stoneSpawnRate[3], stoneSpawnDistance[3], stoneSpawnDistance[4],
            "StoneSpawnSetting");
        stoneCor[4] = ObjSpawn(stone, 2, 5, 2, 6, stoneSpawnRate[4], stoneSpawnDistance[4], stoneSpawnDistance[5],
            "StoneSpawnSetting");
        stoneCor[5] = ObjSpawn(stone, 3, 5, 2, 6, stoneSpawnRate[5], stoneSpawnDistance[5], stoneSpawnDistance[6],
            "StoneSpawnSetting");

        //fuel
        fuelCor[0] = ObjSpawn(fuel, 0, 0, 6, 7, fuelSpawnRate[0], fuelSpawnDistance[0], fuelSpawnDistance[1],
            "FuelSpawnSetting");
        // Fuel always spawns prefab 0 at point 6; the five bands change only the rate.
        fuelCor[1] = ObjSpawn(fuel, 0, 0, 6, 7, fuelSpawnRate[1], fuelSpawnDistance[1], fuelSpawnDistance[2],
            "FuelSpawnSetting");
        fuelCor[2] = ObjSpawn(fuel, 0, 0, 6, 7, fuelSpawnRate[2], fuelSpawnDistance[2], fuelSpawnDistance[3],
            "FuelSpawnSetting");
        fuelCor[3] = ObjSpawn(fuel, 0, 0, 6, 7, fuelSpawnRate[3], fuelSpawnDistance[3], fuelSpawnDistance[4],
            "FuelSpawnSetting");
        fuelCor[4] = ObjSpawn(fuel, 0, 0, 6, 7, fuelSpawnRate[4], fuelSpawnDistance[4], fuelSpawnDistance[5],
            "FuelSpawnSetting");

        //poision
        poisionCor[0] = ObjSpawn(poision, 0, 0, 5, 7, poisionSpawnRate[0], poisionSpawnDistance[0], poisionSpawnDistance[1],
            "PoisionSpawnSetting");
        // Poision uses spawn points 5 and 6 and steps through prefabs 0 to 3, with the last band
        // choosing 3 or 4.
        poisionCor[1] = ObjSpawn(poision, 1, 1, 5, 7, poisionSpawnRate[1], poisionSpawnDistance[1], poisionSpawnDistance[2],
            "PoisionSpawnSetting");
        poisionCor[2] = ObjSpawn(poision, 2, 2, 5, 7, poisionSpawnRate[2], poisionSpawnDistance[2], poisionSpawnDistance[3],
            "PoisionSpawnSetting");
        poisionCor[3] = ObjSpawn(poision, 3, 3, 5, 7, poisionSpawnRate[3], poisionSpawnDistance[3], poisionSpawnDistance[4],
            "PoisionSpawnSetting");
        poisionCor[4] = ObjSpawn(poision, 3, 4, 5, 7, poisionSpawnRate[4], poisionSpawnDistance[4], poisionSpawnDistance[5],
            "PoisionSpawnSetting");
    }

    /// <summary>
    /// Places one fuel prefab at spawn point 5 with a 7 in 10 chance, and only while
    /// isSpecialFuelSpawn is still false.
    /// </summary>
    private void SpecialFuelSpawn()
    {
        // Both arguments are int, so Unity's int overload applies and returns 0 to 9 (the upper
        // bound is exclusive). The float therefore always holds a whole number.
        float prob = Random.Range(0, 10);

        // Values 0 to 6 pass, which is 7 of the 10 outcomes. A failed roll leaves the flag false,
        // so a later call can try again.
        if(!isSpecialFuelSpawn && prob < 7)
        {
            isSpecialFuelSpawn = true;
            Instantiate(fuel[0], spawnRight[5].position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Entry point for a run, public so outside code can call it. It does nothing when DataManager
    /// reports no fuel. Otherwise it schedules each category's band-selection method by name. The
    /// delay is the time to cover that category's first boundary at the current ship speed, plus
    /// one second. For example, a boundary of 20 at shipSpeed 4 gives 20 / 4 + 1 = 6 seconds.
    /// Arriving early does no harm, because each selection method polls until the distance reaches
    /// a band.
    /// </summary>
    public void GameStart()
    {
        // A fuel count of zero or less stops the run from scheduling anything, and no spawning
        // starts until GameStart is called again with fuel.
        if (DataManager.Instance.currentFuel <= 0)
        {
            return;
        }
        
        // Basic fish subtract 2 instead of adding 1, so their first check comes three seconds
        // before the others for the same boundary: a boundary of 20 at speed 4 gives 3 seconds.
        // Each string must match a method name here exactly, because Invoke looks it up by name.
        Invoke("BasicFishSpawnSetting", basicFishSpawnDistance[0] / GameManager.shipSpeed - 2);
        Invoke("BadFishSpawnSetting", badFishSpawnDistance[0] / GameManager.shipSpeed + 1);
        Invoke("GoldFishSpawnSetting", goldFishSpawnDistance[0] / GameManager.shipSpeed + 1);
        Invoke("BigFishSpawnSetting", bigFishSpawnDistance[0] / GameManager.shipSpeed + 1);
        Invoke("AttackFishSpawnSetting", attackFishSpawnDistance[0] / GameManager.shipSpeed + 1);
        Invoke("OctopusSpawnSetting", octopusSpawnDistance[0] / GameManager.shipSpeed + 1);
        Invoke("SeaweedSpawnSetting", seaweedSpawnDistance[0] / GameManager.shipSpeed + 1);
        Invoke("StoneSpawnSetting", stoneSpawnDistance[0] / GameManager.shipSpeed + 1);
        Invoke("FuelSpawnSetting", fuelSpawnDistance[0] / GameManager.shipSpeed + 1);
        Invoke("PoisionSpawnSetting", poisionSpawnDistance[0] / GameManager.shipSpeed + 1);
    }

    /// <summary>
    /// Finds the basic fish band that holds the current moveDistance by testing each half-open
    /// range in order, then starts that band's enumerator. For example, with boundaries 0, 50 and
    /// 120 and moveDistance 60, the first test fails and band 1 starts. Below boundary 0, or at or
    /// beyond boundary 15, no branch matches. The method then retries one second later and keeps
    /// polling each second after the last band ends.
    /// </summary>
    private void BasicFishSpawnSetting()
    {
        if (gameManager.moveDistance >= basicFishSpawnDistance[0] && gameManager.moveDistance < basicFishSpawnDistance[1])
        {
            StartCoroutine(basicFishCor[0]);
        }
        else if (gameManager.moveDistance >= basicFishSpawnDistance[1] && gameManager.moveDistance < basicFishSpawnDistance[2])
        {
            StartCoroutine(basicFishCor[1]);
        }
        else if (gameManager.moveDistance >= basicFishSpawnDistance[2] && gameManager.moveDistance < basicFishSpawnDistance[3])
        {
            StartCoroutine(basicFishCor[2]);
        }
        else if (gameManager.moveDistance >= basicFishSpawnDistance[3] && gameManager.moveDistance < basicFishSpawnDistance[4])
        {
            StartCoroutine(basicFishCor[3]);
        }
        else if (gameManager.moveDistance >= basicFishSpawnDistance[4] && gameManager.moveDistance < basicFishSpawnDistance[5])
        {
            StartCoroutine(basicFishCor[4]);
        }
        else if (gameManager.moveDistance >= basicFishSpawnDistance[5] && gameManager.moveDistance < basicFishSpawnDistance[6])
        {
            StartCoroutine(basicFishCor[5]);
        }
        else if (gameManager.moveDistance >= basicFishSpawnDistance[6] && gameManager.moveDistance < basicFishSpawnDistance[7])
        {
            StartCoroutine(basicFishCor[6]);
        }
        else if (gameManager.moveDistance >= basicFishSpawnDistance[7] && gameManager.moveDistance < basicFishSpawnDistance[8])
        {
            StartCoroutine(basicFishCor[7]);
        }
        else if (gameManager.moveDistance >= basicFishSpawnDistance[8] && gameManager.moveDistance < basicFishSpawnDistance[9])
        {
            StartCoroutine(basicFishCor[8]);
        }
        else if (gameManager.moveDistance >= basicFishSpawnDistance[9] && gameManager.moveDistance < basicFishSpawnDistance[10])
        {
            StartCoroutine(basicFishCor[9]);
        }
        else if (gameManager.moveDistance >= basicFishSpawnDistance[10] && gameManager.moveDistance < basicFishSpawnDistance[11])
        {
            StartCoroutine(basicFishCor[10]);
        }
        else if (gameManager.moveDistance >= basicFishSpawnDistance[11] && gameManager.moveDistance < basicFishSpawnDistance[12])
        {
            StartCoroutine(basicFishCor[11]);
        }
        else if (gameManager.moveDistance >= basicFishSpawnDistance[12] && gameManager.moveDistance < basicFishSpawnDistance[13])
        {
            StartCoroutine(basicFishCor[12]);
        }
        else if (gameManager.moveDistance >= basicFishSpawnDistance[13] && gameManager.moveDistance < basicFishSpawnDistance[14])
        {
            StartCoroutine(basicFishCor[13]);
        }
        else if (gameManager.moveDistance >= basicFishSpawnDistance[14] && gameManager.moveDistance < basicFishSpawnDistance[15])
        {
            StartCoroutine(basicFishCor[14]);
        }
        else
        {
            // No band matched, so poll again in one second. The handoff from ObjSpawn also lands
            // here when the distance sits before the first band or past the last.
            Invoke("BasicFishSpawnSetting", 1);
        }
    }

    /// <summary>
    /// Same selection as BasicFishSpawnSetting, applied to the 12 bad fish bands, reading
    /// badFishSpawnDistance[0] to [12].
    /// </summary>
    private void BadFishSpawnSetting()
    {
        if (gameManager.moveDistance >= badFishSpawnDistance[0] && gameManager.moveDistance < badFishSpawnDistance[1])
        {
            StartCoroutine(badFishCor[0]);
        }
        else if (gameManager.moveDistance >= badFishSpawnDistance[1] && gameManager.moveDistance < badFishSpawnDistance[2])
        {
            StartCoroutine(badFishCor[1]);
        }
        else if (gameManager.moveDistance >= badFishSpawnDistance[2] && gameManager.moveDistance < badFishSpawnDistance[3])
        {
            StartCoroutine(badFishCor[2]);
        }
        else if (gameManager.moveDistance >= badFishSpawnDistance[3] && gameManager.moveDistance < badFishSpawnDistance[4])
        {
            StartCoroutine(badFishCor[3]);
        }
        else if (gameManager.moveDistance >= badFishSpawnDistance[4] && gameManager.moveDistance < badFishSpawnDistance[5])
        {
            StartCoroutine(badFishCor[4]);
        }
        else if (gameManager.moveDistance >= badFishSpawnDistance[5] && gameManager.moveDistance < badFishSpawnDistance[6])
        {
            StartCoroutine(badFishCor[5]);
        }
        else if (gameManager.moveDistance >= badFishSpawnDistance[6] && gameManager.moveDistance < badFishSpawnDistance[7])
        {
            StartCoroutine(badFishCor[6]);
        }
        else if (gameManager.moveDistance >= badFishSpawnDistance[7] && gameManager.moveDistance < badFishSpawnDistance[8])
        {
            StartCoroutine(badFishCor[7]);
        }
        else if (gameManager.moveDistance >= badFishSpawnDistance[8] && gameManager.moveDistance < badFishSpawnDistance[9])
        {
            StartCoroutine(badFishCor[8]);
        }
        else if (gameManager.moveDistance >= badFishSpawnDistance[9] && gameManager.moveDistance < badFishSpawnDistance[10])
        {
            StartCoroutine(badFishCor[9]);
        }
        else if (gameManager.moveDistance >= badFishSpawnDistance[10] && gameManager.moveDistance < badFishSpawnDistance[11])
        {
            StartCoroutine(badFishCor[10]);
        }
        else if (gameManager.moveDistance >= badFishSpawnDistance[11] && gameManager.moveDistance < badFishSpawnDistance[12])
        {
            StartCoroutine(badFishCor[11]);
        }
        else
        {
            Invoke("BadFishSpawnSetting", 1);
        }
    }

    /// <summary>
    /// Selects among the 10 gold fish bands in the same way, using goldFishSpawnDistance[0] to
    /// [10], and polls each second when none matches.
    /// </summary>
    private void GoldFishSpawnSetting()
    {
        if (gameManager.moveDistance >= goldFishSpawnDistance[0] && gameManager.moveDistance < goldFishSpawnDistance[1])
        {
            StartCoroutine(goldFishCor[0]);
        }
        else if (gameManager.moveDistance >= goldFishSpawnDistance[1] && gameManager.moveDistance < goldFishSpawnDistance[2])
        {
            StartCoroutine(goldFishCor[1]);
        }
        else if (gameManager.moveDistance >= goldFishSpawnDistance[2] && gameManager.moveDistance < goldFishSpawnDistance[3])
        {
            StartCoroutine(goldFishCor[2]);
        }
        else if (gameManager.moveDistance >= goldFishSpawnDistance[3] && gameManager.moveDistance < goldFishSpawnDistance[4])
        {
            StartCoroutine(goldFishCor[3]);
        }
        else if (gameManager.moveDistance >= goldFishSpawnDistance[4] && gameManager.moveDistance < goldFishSpawnDistance[5])
        {
            StartCoroutine(goldFishCor[4]);
        }
        else if (gameManager.moveDistance >= goldFishSpawnDistance[5] && gameManager.moveDistance < goldFishSpawnDistance[6])
        {
            StartCoroutine(goldFishCor[5]);
        }
        else if (gameManager.moveDistance >= goldFishSpawnDistance[6] && gameManager.moveDistance < goldFishSpawnDistance[7])
        {
            StartCoroutine(goldFishCor[6]);
        }
        else if (gameManager.moveDistance >= goldFishSpawnDistance[7] && gameManager.moveDistance < goldFishSpawnDistance[8])
        {
            StartCoroutine(goldFishCor[7]);
        }
        else if (gameManager.moveDistance >= goldFishSpawnDistance[8] && gameManager.moveDistance < goldFishSpawnDistance[9])
        {
            StartCoroutine(goldFishCor[8]);
        }
        else if (gameManager.moveDistance >= goldFishSpawnDistance[9] && gameManager.moveDistance < goldFishSpawnDistance[10])
        {
            StartCoroutine(goldFishCor[9]);
        }
        else
        {
            Invoke("GoldFishSpawnSetting", 1);
        }
    }

    /// <summary>
    /// Selects among the 10 big fish bands, using bigFishSpawnDistance[0] to [10], with the same
    /// one-second retry.
    /// </summary>
    private void BigFishSpawnSetting()
    {
        if (gameManager.moveDistance >= bigFishSpawnDistance[0] && gameManager.moveDistance < bigFishSpawnDistance[1])
        {
            StartCoroutine(bigFishCor[0]);
        }
        else if (gameManager.moveDistance >= bigFishSpawnDistance[1] && gameManager.moveDistance < bigFishSpawnDistance[2])
        {
            StartCoroutine(bigFishCor[1]);
        }
        else if (gameManager.moveDistance >= bigFishSpawnDistance[2] && gameManager.moveDistance < bigFishSpawnDistance[3])
        {
            StartCoroutine(bigFishCor[2]);
        }
        else if (gameManager.moveDistance >= bigFishSpawnDistance[3] && gameManager.moveDistance < bigFishSpawnDistance[4])
        {
            StartCoroutine(bigFishCor[3]);
        }
        else if (gameManager.moveDistance >= bigFishSpawnDistance[4] && gameManager.moveDistance < bigFishSpawnDistance[5])
        {
            StartCoroutine(bigFishCor[4]);
        }
        else if (gameManager.moveDistance >= bigFishSpawnDistance[5] && gameManager.moveDistance < bigFishSpawnDistance[6])
        {
            StartCoroutine(bigFishCor[5]);
        }
        else if (gameManager.moveDistance >= bigFishSpawnDistance[6] && gameManager.moveDistance < bigFishSpawnDistance[7])
        {
            StartCoroutine(bigFishCor[6]);
        }
        else if (gameManager.moveDistance >= bigFishSpawnDistance[7] && gameManager.moveDistance < bigFishSpawnDistance[8])
        {
            StartCoroutine(bigFishCor[7]);
        }
        else if (gameManager.moveDistance >= bigFishSpawnDistance[8] && gameManager.moveDistance < bigFishSpawnDistance[9])
        {
            StartCoroutine(bigFishCor[8]);
        }
        else if (gameManager.moveDistance >= bigFishSpawnDistance[9] && gameManager.moveDistance < bigFishSpawnDistance[10])
        {
            StartCoroutine(bigFishCor[9]);
        }
        else
        {
            Invoke("BigFishSpawnSetting", 1);
        }
    }

    /// <summary>
    /// Selects among the 9 attack fish bands, using attackFishSpawnDistance[0] to [9].
    /// </summary>
    private void AttackFishSpawnSetting()
    {
        if (gameManager.moveDistance >= attackFishSpawnDistance[0] && gameManager.moveDistance < attackFishSpawnDistance[1])
        {
            StartCoroutine(attackFishCor[0]);
        }
        else if (gameManager.moveDistance >= attackFishSpawnDistance[1] && gameManager.moveDistance < attackFishSpawnDistance[2])
        {
            StartCoroutine(attackFishCor[1]);
        }
        else if (gameManager.moveDistance >= attackFishSpawnDistance[2] && gameManager.moveDistance < attackFishSpawnDistance[3])
        {
            StartCoroutine(attackFishCor[2]);
        }
        else if (gameManager.moveDistance >= attackFishSpawnDistance[3] && gameManager.moveDistance < attackFishSpawnDistance[4])
        {
            StartCoroutine(attackFishCor[3]);
        }
        else if (gameManager.moveDistance >= attackFishSpawnDistance[4] && gameManager.moveDistance < attackFishSpawnDistance[5])
        {
            StartCoroutine(attackFishCor[4]);
        }
        else if (gameManager.moveDistance >= attackFishSpawnDistance[5] && gameManager.moveDistance < attackFishSpawnDistance[6])
        {
            StartCoroutine(attackFishCor[5]);
        }
        else if (gameManager.moveDistance >= attackFishSpawnDistance[6] && gameManager.moveDistance < attackFishSpawnDistance[7])
        {
            StartCoroutine(attackFishCor[6]);
        }
        else if (gameManager.moveDistance >= attackFishSpawnDistance[7] && gameManager.moveDistance < attackFishSpawnDistance[8])
        {
            StartCoroutine(attackFishCor[7]);
        }
        else if (gameManager.moveDistance >= attackFishSpawnDistance[8] && gameManager.moveDistance < attackFishSpawnDistance[9])
        {
            StartCoroutine(attackFishCor[8]);
        }
        else
        {
            Invoke("AttackFishSpawnSetting", 1);
        }
    }

    /// <summary>
    /// Selects among the 6 octopus bands, using octopusSpawnDistance[0] to [6].
    /// </summary>
    private void OctopusSpawnSetting()
    {
        if (gameManager.moveDistance >= octopusSpawnDistance[0] && gameManager.moveDistance < octopusSpawnDistance[1])
        {
            StartCoroutine(octopusCor[0]);
        }
        else if (gameManager.moveDistance >= octopusSpawnDistance[1] && gameManager.moveDistance < octopusSpawnDistance[2])
        {
            StartCoroutine(octopusCor[1]);
        }
        else if (gameManager.moveDistance >= octopusSpawnDistance[2] && gameManager.moveDistance < octopusSpawnDistance[3])
        {
            StartCoroutine(octopusCor[2]);
        }
        else if (gameManager.moveDistance >= octopusSpawnDistance[3] && gameManager.moveDistance < octopusSpawnDistance[4])
        {
            StartCoroutine(octopusCor[3]);
        }
        else if (gameManager.moveDistance >= octopusSpawnDistance[4] && gameManager.moveDistance < octopusSpawnDistance[5])
        {
            StartCoroutine(octopusCor[4]);
        }
        else if (gameManager.moveDistance >= octopusSpawnDistance[5] && gameManager.moveDistance < octopusSpawnDistance[6])
        {
            StartCoroutine(octopusCor[5]);
        }
        else
        {
            Invoke("OctopusSpawnSetting", 1);
        }
    }

    /// <summary>
    /// Selects among the 6 seaweed bands, using seaweedSpawnDistance[0] to [6].
    /// </summary>
    private void SeaweedSpawnSetting()
    {
        if (gameManager.moveDistance >= seaweedSpawnDistance[0] && gameManager.moveDistance < seaweedSpawnDistance[1])
        {
            StartCoroutine(seaweedCor[0]);
        }
        else if (gameManager.moveDistance >= seaweedSpawnDistance[1] && gameManager.moveDistance < seaweedSpawnDistance[2])
        {
            StartCoroutine(seaweedCor[1]);
        }
        else if (gameManager.moveDistance >= seaweedSpawnDistance[2] && gameManager.moveDistance < seaweedSpawnDistance[3])
        {
            StartCoroutine(seaweedCor[2]);
        }
        else if (gameManager.moveDistance >= seaweedSpawnDistance[3] && gameManager.moveDistance < seaweedSpawnDistance[4])
        {
            StartCoroutine(seaweedCor[3]);
        }
        else if (gameManager.moveDistance >= seaweedSpawnDistance[4] && gameManager.moveDistance < seaweedSpawnDistance[5])
        {
            StartCoroutine(seaweedCor[4]);
        }
        else if (gameManager.moveDistance >= seaweedSpawnDistance[5] && gameManager.moveDistance < seaweedSpawnDistance[6])
        {
            StartCoroutine(seaweedCor[5]);
        }
        else
        {
            Invoke("SeaweedSpawnSetting", 1);
        }
    }

    /// <summary>
    /// Selects among the 6 stone bands, using stoneSpawnDistance[0] to [6].
    /// </summary>
    private void StoneSpawnSetting()
    {
        if (gameManager.moveDistance >= stoneSpawnDistance[0] && gameManager.moveDistance < stoneSpawnDistance[1])
        {
            StartCoroutine(stoneCor[0]);
        }
        else if (gameManager.moveDistance >= stoneSpawnDistance[1] && gameManager.moveDistance < stoneSpawnDistance[2])
        {
            StartCoroutine(stoneCor[1]);
        }
        else if (gameManager.moveDistance >= stoneSpawnDistance[2] && gameManager.moveDistance < stoneSpawnDistance[3])
        {
            StartCoroutine(stoneCor[2]);
        }
        else if (gameManager.moveDistance >= stoneSpawnDistance[3] && gameManager.moveDistance < stoneSpawnDistance[4])
        {
            StartCoroutine(stoneCor[3]);
        }
        else if (gameManager.moveDistance >= stoneSpawnDistance[4] && gameManager.moveDistance < stoneSpawnDistance[5])
        {
            StartCoroutine(stoneCor[4]);
        }
        else if (gameManager.moveDistance >= stoneSpawnDistance[5] && gameManager.moveDistance < stoneSpawnDistance[6])
        {
            StartCoroutine(stoneCor[5]);
        }
        else
        {
            Invoke("StoneSpawnSetting", 1);
        }
    }

    /// <summary>
    /// Selects among the 5 fuel bands, using fuelSpawnDistance[0] to [5].
    /// </summary>
    private void FuelSpawnSetting()
    {
        if (gameManager.moveDistance >= fuelSpawnDistance[0] && gameManager.moveDistance < fuelSpawnDistance[1])
        {
            StartCoroutine(fuelCor[0]);
        }
        else if (gameManager.moveDistance >= fuelSpawnDistance[1] && gameManager.moveDistance < fuelSpawnDistance[2])
        {
            StartCoroutine(fuelCor[1]);
        }
        else if (gameManager.moveDistance >= fuelSpawnDistance[2] && gameManager.moveDistance < fuelSpawnDistance[3])
        {
            StartCoroutine(fuelCor[2]);
        }
        else if (gameManager.moveDistance >= fuelSpawnDistance[3] && gameManager.moveDistance < fuelSpawnDistance[4])
        {
            StartCoroutine(fuelCor[3]);
        }
        else if (gameManager.moveDistance >= fuelSpawnDistance[4] && gameManager.moveDistance < fuelSpawnDistance[5])
        {
            StartCoroutine(fuelCor[4]);
        }
        else
        {
            Invoke("FuelSpawnSetting", 1);
        }
    }

    /// <summary>
    /// Selects among the 5 poision bands, using poisionSpawnDistance[0] to [5].
    /// </summary>
    private void PoisionSpawnSetting()
    {
        if (gameManager.moveDistance >= poisionSpawnDistance[0] && gameManager.moveDistance < poisionSpawnDistance[1])
        {
            StartCoroutine(poisionCor[0]);
        }
        else if (gameManager.moveDistance >= poisionSpawnDistance[1] && gameManager.moveDistance < poisionSpawnDistance[2])
        {
            StartCoroutine(poisionCor[1]);
        }
        else if (gameManager.moveDistance >= poisionSpawnDistance[2] && gameManager.moveDistance < poisionSpawnDistance[3])
        {
            StartCoroutine(poisionCor[2]);
        }
        else if (gameManager.moveDistance >= poisionSpawnDistance[3] && gameManager.moveDistance < poisionSpawnDistance[4])
        {
            StartCoroutine(poisionCor[3]);
        }
        else if (gameManager.moveDistance >= poisionSpawnDistance[4] && gameManager.moveDistance < poisionSpawnDistance[5])
        {
            StartCoroutine(poisionCor[4]);
        }
        else
        {
            Invoke("PoisionSpawnSetting", 1);
        }
    }

    /// <summary>
    /// Spawn loop for one band. While moveDistance stays in [spawnStartDistance, spawnEndDistance),
    /// it waits a randomised interval and then instantiates a random prefab from
    /// spawnObj[ObjStartNum..ObjEndNum] at a random spawnRight point from spawnStartNum to
    /// spawnEndNum - 1. When the distance leaves the band, it invokes functionName, the category's
    /// selection method, which starts whichever band comes next.
    /// </summary>
    IEnumerator ObjSpawn(GameObject[] spawnObj, int ObjStartNum, int ObjEndNum, int spawnStartNum, int spawnEndNum, 
                         float spawnRate, float spawnStartDistance, float spawnEndDistance, string functionName)
    {
        // The band test runs before each wait, not after it, so one last object can still appear
        // after moveDistance has passed spawnEndDistance. If the distance is already outside the
        // band when the coroutine starts, nothing spawns and control goes straight to the handoff.
        while (gameManager.moveDistance >= spawnStartDistance && gameManager.moveDistance < spawnEndDistance)
        {
            // Speed is capped at 5, which limits how short the interval can get. shipSpeed is read
            // on every pass, so a speed change takes effect at the next spawn.
            float speed = Mathf.Clamp(GameManager.shipSpeed, 0, 5);
            // The base rate is jittered by up to 50% either way and divided by the square root of
            // speed minus 0.2. For example, rate 2 with an offset of +0.5 gives 2.5, and speed 4.2
            // gives sqrt(4) = 2, so the wait is 1.25 seconds. At the cap of 5 the divisor is
            // sqrt(4.8), about 2.19, so the wait never drops below about 0.23 times the rate.
            // Speeds below 1.2 make the divisor less than 1 and the wait longer than the rate.
            float m_spawnRate = (spawnRate + Random.Range(-spawnRate * 0.5f, spawnRate * 0.5f)) / Mathf.Sqrt(speed - 0.2f);

            // The wait comes before the spawn, so a band never spawns at the instant it begins.
            yield return new WaitForSeconds(m_spawnRate);

            // The int overload excludes its upper bound, and the + 1 makes ObjEndNum inclusive:
            // (12, 13) picks 12 or 13.
            int selectObjNum = Random.Range(ObjStartNum, ObjEndNum + 1);
            // There is no + 1 here, so spawnEndNum itself is never chosen: (1, 7) picks points 1
            // to 6.
            int selectRightSpawnNum = Random.Range(spawnStartNum, spawnEndNum);

            // Only the spawn point's position is used, with identity rotation. The new object is
            // not parented or kept track of here.
            Instantiate(spawnObj[selectObjNum], spawnRight[selectRightSpawnNum].position, Quaternion.identity);
        }

        // Hands control back to the category's selection method by name after one second. That
        // method starts the band that now holds moveDistance, or keeps polling. Because
        // functionName is a string, it must exactly name a method of this class.
        Invoke(functionName, 1);
    }
}
