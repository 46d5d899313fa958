/*
 * Advances a ParticleSystem by real elapsed time every frame through Simulate. The effect keeps
 * playing even while Time.timeScale is zero.
 */
using UnityEngine;

public class ParticaleAnimator : MonoBehaviour {

    private double lastTime;
    private ParticleSystem particle;

    void Awake() {
        particle = GetComponent<ParticleSystem>();
    }
    void Start () {
        lastTime = Time.realtimeSinceStartup;
    }
	
	void Update () {
        float deltaTime = Time.realtimeSinceStartup - (float)lastTime;
        // Moves forward by the elapsed real time without restarting, and includes the child
        // systems.
        particle.Simulate(deltaTime, true, false);
        lastTime = Time.realtimeSinceStartup;
    }
}
