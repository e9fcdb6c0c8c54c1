public class Enemy {

	public float Health { get; set; }
	/// <summary>Seconds between two of the enemy's shots.</summary>
	public float FiringInterval { get; set; }
	/// <summary>Health that one of its hits takes from the player.</summary>
	public float DamageFactor { get; set; }
	public EnemyState State { get; set; }
}

public enum EnemyState {
	Idel,
	Firing,
	Death
}
