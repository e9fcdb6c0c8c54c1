/*
 * On start, keeps rotating this object by .25 about x, linear, looping.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour{

	// Use this for initialization
	void Start (){
		
		iTween.RotateBy(gameObject, iTween.Hash("x",.25, "easeType", "linear", "loopType", "loop", "delay", .4));

	}

}
