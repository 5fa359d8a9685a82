/// <summary>
/// The game's name and a bundle id; InAppPurchases builds its product id from the latter.
/// </summary>
public static class Constants
{
	public const string GAME_NAME = "Tidy Up Rooms";
	public const string GAME_BUNDLE_ID = "com.example.tidyuprooms";
}
