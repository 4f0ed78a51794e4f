
/// <summary>
/// An item and how many of it: owned by the player, or given by one purchase in the store.
/// </summary>
public class StoreItem
{
	public ItemType item;
	public int count;
	public int price;
	public bool isEnabled;
}
