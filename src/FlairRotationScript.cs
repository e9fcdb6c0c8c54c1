/*
 * Spins the object around z in a continuous loop, even while time scale is zero, and instantly
 * sets its alpha to 0.7.
 */
using UnityEngine;

public class FlairRotationScript : MonoBehaviour {

	void Start () {

		iTween.RotateBy (gameObject,iTween.Hash("z",1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop,"speed", 10, "ignoretimescale", true));
		
			
		iTween.FadeTo(gameObject, iTween.Hash("alpha",0.7f,"amount",0.7f,"time",0));

	}

	void Update () {
	
	}
}
