/// <summary>
/// Steps through items both ways and returns the current one as a PlayerItem.
/// </summary>
public interface IItemsContainer
{
	void Next();
	void Previous();
	PlayerItem GetPlayerItem();
}
