using System.Collections;
using UnityEngine;

// Spawns the treasure boxes (items 100, 101, 102) during a voyage at Spawner's right-side points.
public class TreasureSpawner : MonoBehaviour
{
    public GameObject[] treasureBox;
    public float[] treasureBoxSpawnRate;

    // GameManager.GameStart sets 1.2 / 1.4 for ships 4 and 12: the wait between boxes is divided by it.
    public float buff_increaseSpawnRate = 1;

    Spawner spawner;

    private void Awake()
    {
        spawner = GetComponent<Spawner>();
    }

    // On the Start button, beside Spawner.GameStart and GameManager.GameStart.
    public void GameStart()
    {
        if (DataManager.Instance.currentFuel <= 0)
        {
            return;
        }

        for (int i = 0; i < treasureBox.Length; i++)
        {
            StartCoroutine(BoxSpawn(treasureBox[i], treasureBoxSpawnRate[i]));
        }
    }

    IEnumerator BoxSpawn(GameObject spawnObj, float spawnRate)
    {
        // One frame, so GameManager.GameStart has set gameStart whichever listener runs first.
        yield return null;

        while (GameManager.gameStart)
        {
            float speed = Mathf.Clamp(GameManager.shipSpeed, 0, 5);
            float m_spawnRate = (spawnRate + Random.Range(-spawnRate * 0.5f, spawnRate * 0.5f)) / Mathf.Sqrt(speed - 0.2f) / buff_increaseSpawnRate;

            yield return new WaitForSeconds(m_spawnRate);

            int selectRightSpawnNum = Random.Range(1, 7);

            Instantiate(spawnObj, spawner.spawnRight[selectRightSpawnNum].position, Quaternion.identity);
        }
    }
}
