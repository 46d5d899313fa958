/*
 * Lets certain equipped harpoons shatter a rock: the rock's weight drops to zero, its sprite hides
 * and a shared particle effect replays at its spot.
 */
using UnityEngine;

public class BreakRock : MonoBehaviour
{
    public float size;

    void CheckHarpoonAbility()
    {
        //(9 - 증폭의 창, 15 - 절개의 창, 17 - 전리품 감별 창, 19 - 봉인의 돌망치, 20 - 진동의 창)
        if (DataManager.Instance.equippedHarpoonNum == 8 || DataManager.Instance.equippedHarpoonNum == 14 ||
            DataManager.Instance.equippedHarpoonNum == 16 || DataManager.Instance.equippedHarpoonNum == 18 ||
            DataManager.Instance.equippedHarpoonNum == 19)
        {
            gameObject.GetComponent<ItemController>().weight = 0;
            gameObject.GetComponent<SpriteRenderer>().enabled = false;

            SoundManager.Instance.RockDestroySound();

            // The single scene object named RockBrokenEffect is reused for every rock, so it is
            // moved and resized here, and Stop before Play restarts it even if it is still
            // playing.
            GameObject RockImpactEffect = GameObject.Find("RockBrokenEffect");

            RockImpactEffect.GetComponent<Transform>().position = gameObject.transform.position;
            RockImpactEffect.GetComponent<ParticleSystem>().startSize = size;

            RockImpactEffect.GetComponent<ParticleSystem>().Stop();
            RockImpactEffect.GetComponent<ParticleSystem>().Play();
        }
    }
}
