/*
 * Unlock offer popup. Start shows the item texture and name that a caller placed on
 * InAppPurchases, then caps the picture's longer side at 90 units. The buttons close the popup and
 * then show an incentivized ad, open the store or start the unlock-everything purchase. Cancel
 * also broadcasts ToggleSurprizeBoxClicked so a surprise box drops its pending click.
 */
using UnityEngine;

public class WatchVideoPopup : BasePanel
{
	public UITexture itemToUnlockTexture;
	public UILabel itemToUnloclText;

	private void Start()
	{
		itemToUnlockTexture.mainTexture = Singleton<InAppPurchases>.Instance.itemToUnlockTexture;
		itemToUnloclText.text = Singleton<InAppPurchases>.Instance.itemToUnlockText;
		itemToUnlockTexture.MakePixelPerfect();
		// The check uses the source texture's size. For example, a 120×200 texture is taller than
		// wide and over 90, so its height is set to 90 and the width follows the aspect ratio to
		// about 54.
		if( Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width )
		{
			if( Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > 90 )
			{
				itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				itemToUnlockTexture.height = 90;
			}
		}
		else
		{
			if( Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width > 90 )
			{
				itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				itemToUnlockTexture.width = 90;
			}
		}
	}

	public void OnWatchVideoButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenu();
		AdvertisementManager.Instance.ShowAd( eAdsLoop.INCENTIVIZED );
	}

	public void OnStoreButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenu();
		GameNavigationController.Instance.PushPanel( GameNavigationController.GameState.Store );

	}

	public void OnUnlockEverythingClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		Singleton<InAppPurchases>.Instance.purchaseEverything();
		GameNavigationController.Instance.PopMenu();
	}

	public void OnCancelButtonClicked()
	{
		if( Singleton<GameManager>.Instance.onUnlockCharacterClicked )
			Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
		Singleton<SoundManager>.Instance.PlayButtonSound();
		// The broadcast reaches SurprizeBox.ToggleSurprizeBoxClicked, which clears the pending
		// click so a later RewardUser does nothing for it.
		NGUITools.Broadcast( "ToggleSurprizeBoxClicked" );
		GameNavigationController.Instance.PopMenu();

	}
}
