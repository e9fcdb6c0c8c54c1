/// <summary>
/// One gun's stats. Its GunType name is the tag of the gun's model in a level.
/// </summary>
public class Gun {

	public GunType Type { get; set; }
	public string GunName { get; set; }
	/// <summary>Seconds between two shots.</summary>
	public float Speed { get; set; }
	public bool IsLocked { get; set; }
	public int Price { get; set; }
	public int ClipSize { get; set; }
	public int NumberOfBulletsFired { get; set; }
	/// <summary>Percent of an enemy's full health that one body hit takes.</summary>
	public int Damage { get; set; }
	public int RecoileStabilty { get; set; }
	public int Accuracy { get; set; }
	public int Range { get; set; }
	public float ReloadSpeed { get; set; }
}

public enum GunType {
	Gun1,
	Gun2,
	Gun3
}
