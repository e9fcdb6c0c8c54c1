/*
 * Pulses the crosshair on each firing event: it grows to scale over time seconds, then iTween
 * calls ResetCrosshair by name to shrink it back to 1.
 */
using UnityEngine;

public class Crosshair : MonoBehaviour {

	public float scale = 2f;
	public float time = 0.07f;
	void Start () {
	}

	void OnEnable()
	{
		EventBroadcaster.Firing_Event += HandleFiring_Event;
	}
	
	void OnDisable()
	{
		EventBroadcaster.Firing_Event -= HandleFiring_Event;
	}

	void HandleFiring_Event ()
	{
		iTween.ScaleTo(gameObject, iTween.Hash(
			"x",scale, "y", scale, "z", scale,
			"time", time,
			"oncomplete", "ResetCrosshair"));
	}

	/// <summary>
	/// iTween finds this method through the oncomplete string, so renaming it silently stops the
	/// reset.
	/// </summary>
	public void ResetCrosshair()
	{
		iTween.ScaleTo(gameObject, iTween.Hash(
			"x", 1f, "y", 1f, "z", 1f,
			"time", 0.1f));
	}

	// Update is called once per frame
	void Update () {
		

	}
}
