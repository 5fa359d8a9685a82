/// <summary>
/// A scene's name and lock flag, as kept in GameManager's scene dictionary.
/// </summary>
public class BaseItem
{
	public string itemName;
	public bool isLocked;
}
