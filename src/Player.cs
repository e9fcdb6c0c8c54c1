/*
 * The player's state: coins, health out of a total, a dead flag, score and held store items.
 */
using System.Collections.Generic;

public class Player {

	/// <summary>Kept with PlayerPrefs.GetFloat and SetFloat.</summary>
	public float coins;
	public float health;
	public float totalHealth;
	public bool isDead;
	public int score;
	public Dictionary<ItemType, StoreItem> storeItems;
}
