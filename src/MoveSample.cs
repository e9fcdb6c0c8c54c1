/*
 * On start, moves this object one unit left on x and back, endlessly.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour{

	// Use this for initialization
	void Start (){
		
		iTween.MoveBy(gameObject, iTween.Hash("x",-1, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));

	}

}
