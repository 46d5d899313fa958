/*
 * Plays background music and sound effects as one persistent singleton. It survives scene loads,
 * and later copies destroy themselves. Idle music uses BGM[0..2] and voyage music uses BGM[3..6].
 * Each playlist reschedules itself with InvokeRealTime, which counts unscaled time and then calls
 * the method by name. StartVoyageBGM switches to the voyage playlist, and loading scene 0 switches
 * back. StopAllCoroutines cancels whichever chain is pending. Sound effects go through PlayOneShot
 * on SFXSource, except the booster, which loops until StopSFX.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to wake. Callers such as ShopManager use it without a null check.
	/// </summary>
	private static SoundManager instance;

	public static SoundManager Instance
	{
		get
		{
			return instance;
		}
	}

	public AudioSource BGMSource;
	public AudioClip[] BGM;

	public AudioSource SFXSource;

	public AudioClip clickClip;
	public AudioClip errorClip;
	public AudioClip buyClip;
	public AudioClip hitClip;
	public AudioClip getGoldClip;
	public AudioClip fishAttackClip;
	public AudioClip flashClip;
	public AudioClip harpoonIntroClip;
	public AudioClip achieveHarpoonClip; 
	public AudioClip collectGoldClip;
	public AudioClip pooClip;
	public AudioClip gemPopupClip;
	public AudioClip shootClip;
	public AudioClip gotItemClip;
	public AudioClip touchAttackClip;
	public AudioClip attackFishDeadClip;
	public AudioClip poisionClip;
	public AudioClip fishfoodClip;
	public AudioClip destroyHazardClip;
	public AudioClip rockDestroyClip;
	public AudioClip whaleExplosionClip;
	public AudioClip boosterClip;
	public AudioClip defendClip;
	public AudioClip blackSwarmClip;
	public AudioClip whaleSpawnClip;
	public AudioClip healHeartClip;
	public AudioClip feverClip;

	void Awake()
	{
		// The first instance persists across scenes, and any later copy destroys its own
		// GameObject.
		if (instance == null)
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
		else
		{
			DestroyObject(gameObject);
		}
	}

	void Start()
	{
		SetNewIdleBGM();
	}

	void SetNewIdleBGM()
	{
		// While a clip is still playing, this checks again every 2 real seconds.
		if(BGMSource.isPlaying)
		{
			InvokeRealTime("SetNewIdleBGM", 2f);
			return;
		}
		// Random.Range with integers excludes the upper bound, so this picks BGM[0], [1] or [2].
		BGMSource.clip = BGM[Random.Range(0, 3)];
		BGMSource.Stop();
		BGMSource.Play();

		// A 90 s clip schedules the next pick at 92 s of unscaled time, so music keeps rotating
		// while timeScale is 0.
		InvokeRealTime("SetNewIdleBGM", BGMSource.clip.length+2f);
	}

	void OnEnable()
	{
		SceneManager.sceneLoaded += OnSceneLoaded;
	}

	void OnDisable()
	{
		SceneManager.sceneLoaded -= OnSceneLoaded;
	}

	void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		if (scene.buildIndex == 0)
		{
			// Restarts only when the current clip is not an idle track, for example after a
			// voyage. An idle track already playing is left running.
			if(BGMSource.clip != BGM[0] && BGMSource.clip != BGM[1] && BGMSource.clip != BGM[2])
			{
				// Cancels the pending voyage reschedule so the two playlists do not alternate.
				StopAllCoroutines();
				BGMSource.Stop();

				SetNewIdleBGM();
			}
		}
	}

	public void StartVoyageBGM()
	{
		StopAllCoroutines();

		// Integer range 3..6 inclusive, so BGM needs at least 7 clips.
		BGMSource.clip = BGM[Random.Range(3, 7)];
		BGMSource.Stop();
		BGMSource.PlayDelayed(1f);

		// The first check lands about 1 s after the clip ends, because playback starts 1 s late.
		// For a 120 s clip, playback runs from 1 s to 121 s and the check fires at 122 s.
		InvokeRealTime("SetNewStartBGM", BGMSource.clip.length+2f);
	}

	void SetNewStartBGM()
	{
		if(BGMSource.isPlaying)
		{
			InvokeRealTime("SetNewStartBGM", 2f);
			return;
		}

		BGMSource.clip = BGM[Random.Range(3, 7)];
		BGMSource.Stop();
		BGMSource.Play();

		InvokeRealTime("SetNewStartBGM", BGMSource.clip.length+2f);
	}

	//// SFX Sound ////
	public void ClickSound()
	{
		SFXSource.PlayOneShot(clickClip);
	}

	public void ErrorSound()
	{
		SFXSource.PlayOneShot(errorClip);
	}
	public void BuySound()
	{
		SFXSource.PlayOneShot(buyClip);
	}
	public void HitSound()
	{
		SFXSource.PlayOneShot(hitClip);
	}
	public void GetGoldSound()
	{
		SFXSource.PlayOneShot(getGoldClip);
	}
	public void FishAttackSound()
	{
		SFXSource.PlayOneShot(fishAttackClip);
	}
	public void FlashSound()
	{
		SFXSource.PlayOneShot(flashClip);
	}

	public void HarpoonIntroSound()
	{
		SFXSource.PlayOneShot(harpoonIntroClip);
	}

	public void AchieveHarpoonSound()
	{
		SFXSource.PlayOneShot(achieveHarpoonClip);
	}

	public void CollectCraneGoldSound()
	{
		SFXSource.PlayOneShot(collectGoldClip);
	}
	public void PooSound()
	{
		SFXSource.PlayOneShot(pooClip);
	}
	public void GemPopupSound()
	{
		SFXSource.PlayOneShot(gemPopupClip);
	}
	public void GotItemSound()
	{
		SFXSource.PlayOneShot(gotItemClip);
	}
	public void TouchAttackSound()
	{
		SFXSource.PlayOneShot(touchAttackClip);
	}
	public void AttackFishDeadSound()
	{
		SFXSource.PlayOneShot(attackFishDeadClip);
	}
	public void PoisionSound()
	{
		SFXSource.PlayOneShot(poisionClip);
	}

	public void FishfoodSound()
	{
		SFXSource.PlayOneShot(fishfoodClip);
	}

	public void DestroyHazardSound()
	{
		SFXSource.PlayOneShot(destroyHazardClip);
	}
	public void RockDestroySound()
	{
		SFXSource.PlayOneShot(rockDestroyClip);
	}
	public void WhaleExplosionSound()
	{
		SFXSource.PlayOneShot(whaleExplosionClip);
	}
	public void DefendSound()
	{
		SFXSource.PlayOneShot(defendClip);
	}
	public void BlackSwarmSound()
	{
		SFXSource.PlayOneShot(blackSwarmClip);
	}
	public void WhaleSpawnSound()
	{
		SFXSource.PlayOneShot(whaleSpawnClip);
	}
	public void HealHeartSound()
	{
		SFXSource.PlayOneShot(healHeartClip);
	}
	public void FeverTimeSound()
	{
		SFXSource.PlayOneShot(feverClip);
	}

	//기타
	public void BoosterSound()
	{
		// Uses the source's own clip with looping, so it repeats until StopSFX. PlayOneShot
		// effects still play on the same source on top of it.
		SFXSource.loop = true;
		SFXSource.clip = boosterClip;
		SFXSource.Play();
	}

	public void StopSFX()
	{
		// Turns looping off and clears the clip so a later Play on this source does not resume the
		// booster.
		SFXSource.loop = false;
		SFXSource.Stop();
		SFXSource.clip = null;
	}

	public void InvokeRealTime(string functionName, float delay) {
		StartCoroutine(InvokeRealTimeHelper(functionName, delay));
	}
	IEnumerator InvokeRealTimeHelper(string functionName, float delay) {		
		float timeElapsed = 0;
		// Adds unscaledDeltaTime once per frame, so the call fires on the first frame at or past
		// the delay. A delay of 0 fires at once, inside StartCoroutine.
		while (timeElapsed < delay) {
			timeElapsed += Time.unscaledDeltaTime;
			yield return null;
		}
		// Finds the method by name on this GameObject, private ones included, so a renamed method
		// silently breaks the chain. These coroutines stop if the object is disabled.
		SendMessage(functionName);
	}
}
