/*
 * On each enable, starts a ping-pong looping iTween shake of up to 3 around z that ignores time
 * scale.
 */
using UnityEngine;

public class ShakeHarpoonBox : MonoBehaviour {
	void OnEnable () {
		iTween.ShakeRotation(gameObject, iTween.Hash(
			"amount", new Vector3(0,0,3),
			"looptype", iTween.LoopType.pingPong,
			"time", 0.4f, 
			"ignoretimescale", true)); 
	}
}
