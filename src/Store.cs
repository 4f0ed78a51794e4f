using System.Collections.Generic;

/// <summary>
/// The items the store sells, set in MainGame.InitializeStore.
/// </summary>
public class Store
{
	public Dictionary<ItemType, StoreItem> storeItems;
}
