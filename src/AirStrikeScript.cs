/*
 * Spawns the blast prefab at a set of marker transforms, one after another, each time the
 * broadcaster's air-strike event fires while this component is enabled.
 */
using UnityEngine;
using System.Collections;

public class AirStrikeScript : MonoBehaviour {

	public TextMesh airstrikeCount;
	public GameObject blast_prefab;
	public GameObject airStrikePositionsGameObject;
	private Transform[] postions;

	void Start () {

	}
	
	void Awake()
	{
		// Unity includes the container's own Transform in this array, so the first blast lands at
		// the container itself. Inactive children are left out.
		postions = airStrikePositionsGameObject.GetComponentsInChildren<Transform>();
	}

	void OnEnable()
	{
		EventBroadcaster.AirStrikeButtonClicked_Event += HandleAirStrikeButtonClicked_Event;
	}
	
	void OnDisable()
	{
		EventBroadcaster.AirStrikeButtonClicked_Event -= HandleAirStrikeButtonClicked_Event;
	}

	void HandleAirStrikeButtonClicked_Event ()
	{
		StartCoroutine(DoAirStrik());
	}

	IEnumerator DoAirStrik()
	{
		for(int i = 0; i < postions.Length; i++)
		{
			// The wait comes before each blast, so with four markers the strike takes 0.4 seconds,
			// and clicks that overlap run side by side.
			yield return new WaitForSeconds(0.1f);
			Instantiate(blast_prefab,postions[i].position, postions[i].rotation);
		}
	}
}
