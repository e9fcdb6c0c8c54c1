using System.Collections.Generic;

/// <summary>
/// What the item store sells: each item's price and pack size.
/// </summary>
public class Store {

	public Dictionary<ItemType, StoreItem> storeItems;
}
