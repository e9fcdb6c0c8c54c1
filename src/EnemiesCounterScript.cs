/*
 * Counts enemy-killed events while enabled and shows the count each frame against the current
 * level's enemy total, as in "2/12".
 */
using UnityEngine;

public class EnemiesCounterScript : MonoBehaviour {

	public TextMesh enemyCounterText;
	/// <summary>
	/// Starts at 0 for each instance, and kills that happen while the component is disabled are not
	/// counted.
	/// </summary>
	private int enemiesKilled;

	void Start () {
	
	}


	void OnEnable()
	{
		EventBroadcaster.Enemy_killed_Event += HandleEnemy_killed_Event;
	}
	
	void OnDisable()
	{
		EventBroadcaster.Enemy_killed_Event -= HandleEnemy_killed_Event;
	}

	void HandleEnemy_killed_Event ()
	{
		enemiesKilled += 1;
	}

	void Update () {
		enemyCounterText.text = enemiesKilled.ToString() + "/" + MainGame.Instance.Level.NumberOfEnemies;
	}
}
