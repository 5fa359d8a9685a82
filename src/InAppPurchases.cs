/*
 * Sells the unlock-everything product through billing: a paid answer unlocks every scene, stores
 * EverythingUnlocked and opens the congratulations popup, and an unpaid one changes nothing.
 * itemToUnlock is the scene that a finished rewarded video unlocks.
 */
using UnityEngine;

public class InAppPurchases : MonoBehaviour
{
	public BaseItem itemToUnlock;
	public string itemToUnlockText;
	public Texture itemToUnlockTexture;

	public bool EverythingUnlocked
	{
		get { return PlayerPrefs.GetInt( "EverythingUnlocked", 0 ) == 1; }
	}

	public void purchaseEverything()
	{
		Billing.Purchase( Constants.GAME_BUNDLE_ID + ".unlockeverything", OnPurchaseAnswered );
	}

	private void OnPurchaseAnswered( bool paid )
	{
		if( !paid )
			return;
		foreach( BaseItem item in Singleton<GameManager>.Instance.sceneDictionary.Values )
			Singleton<GameManager>.Instance.UnlockScene( item );
		PlayerPrefs.SetInt( "EverythingUnlocked", 1 );
		GameNavigationController.Instance.PushPanel( GameNavigationController.GameState.StoreCongratzPopup );
	}
}
