/// <summary>
/// In the store, count is the pack size of one purchase; for the player, the number held.
/// </summary>
public class StoreItem {

	public ItemType item;
	public int count;
	public int price;
	public bool isEnabled;
}

public enum ItemType {
	Airstrike,
	HealthKit
}
