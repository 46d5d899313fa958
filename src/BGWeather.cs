/*
 * Cycles the sky between day and night in real time. Every half second of unscaled time,
 * ChangeWeather takes a PingPong of the static time, blends the background and clouds toward the
 * midnight colour and fades the stars in. It then advances time by 0.002.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BGWeather : MonoBehaviour
{
    public SpriteRenderer background;
    public SpriteRenderer[] clouds;

    public ParticleSystem star;

    public Text goldText;
    public Text gemText;

    public Color32[] initCloudColor = new Color32[6];

    Color32 midnightColor = new Color32(21, 26, 46, 255);

    public static float time = 0;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(InvokeRealTimeHelper(0.5f));
    }

    void InitCloudColor()
    {
        // Keeps each cloud's current colour as its daytime base; clouds call this after they pick
        // a colour.
        for (int i = 0; i < clouds.Length; i++)
        {
            if (initCloudColor[i] != clouds[i].color)
            {
                initCloudColor[i] = clouds[i].color;
            }
        }
    }

    void ChangeWeather()
    {
        background.color = Color.Lerp(Color.white, midnightColor, Mathf.PingPong(time, 1f));
        star.startColor = new Color32(255, 255, 255, (byte)(255f * Mathf.PingPong(time, 1f)));
        // Dark text on the brighter half of the cycle, white text on the darker half.
        if (Mathf.PingPong(time, 1f) < 0.5f)
        {
            goldText.color = midnightColor;
            gemText.color = midnightColor;
        }
        else
        {
            goldText.color = Color.white;
            gemText.color = Color.white;
        }
        for (int i = 0; i < clouds.Length; i++)
        {
            clouds[i].color = Color.Lerp(initCloudColor[i], midnightColor, Mathf.PingPong(time, 1f));
        }
        // One step per 0.5 s means 500 steps, about 250 seconds, from full day to full night, and
        // the same back.
        time += 0.002f;
    }

    IEnumerator InvokeRealTimeHelper(float delay)
    {
        float timeElapsed = 0;

        while (timeElapsed < delay)
        {
            timeElapsed += Time.unscaledDeltaTime;
            yield return null;
        }

        ChangeWeather();

        StartCoroutine(InvokeRealTimeHelper(.5f));
    }
}
