/*
 * Store panel for unlockable categories. Start fills categoriesList with the scenes keyed "1" and
 * "2", then greys out and disables the watch-video button of each one already unlocked. It also
 * greys the buy-all button once everything is unlocked. Each category handler pops the store, and
 * if that category is still locked it sets the InAppPurchases unlock target, name and texture,
 * then shows an incentivized ad. The unlock-everything button starts the purchase instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class StorePanel : BasePanel
{
	public Texture[] itemsTextures;
	public UITexture[] watchVideoButtons;
	
	private List<BaseItem> categoriesList;
	public UIButton buyButton;
	public Texture watchButtonGreyed;
	public Texture buyButtonGreyed;

	private void Awake()
	{
		categoriesList = new List<BaseItem>();
	}


	private void Start()
	{
		GoogleAnalytics.LogScreenView( "StoreScreen" );
		// By SelectionScreenPanel's mapping, keys "1" and "2" are the kitchen and bedroom scenes,
		// so index 0 is kitchen and index 1 is bedroom, matching the labels the handlers set.
		// Scene "0" is not offered here.
		categoriesList.Add(Singleton<GameManager>.Instance.sceneDictionary[ "1" ]);
		categoriesList.Add(Singleton<GameManager>.Instance.sceneDictionary[ "2" ]);

		// watchVideoButtons and itemsTextures must be indexed in the same order as this list.
		for( int i = 0; i < categoriesList.Count; i++ )
		{
			if( !categoriesList[ i ].isLocked )
			{
				watchVideoButtons[ i ].mainTexture = watchButtonGreyed;
				watchVideoButtons[ i ].transform.GetComponent<UIButton>().isEnabled = false;
			}
		}

		if( Singleton<InAppPurchases>.Instance.EverythingUnlocked )
		{
			buyButton.isEnabled = false;
			buyButton.transform.GetComponent<UITexture>().mainTexture = buyButtonGreyed;
		}
	}

	public void OnCategoryOneClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenu();
		if( categoriesList[ 0 ].isLocked )
		{
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Kitchen";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[ 0 ];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[ 0 ];
			// The three InAppPurchases fields are set before the ad starts; WatchVideoPopup reads
			// the same fields to show what is being unlocked.
			AdvertisementManager.Instance.ShowAd( eAdsLoop.INCENTIVIZED );
		}
	}

	public void OnCategoryTwoClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenu();
		if( categoriesList[ 1 ].isLocked )
		{
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Bedroom";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[ 1 ];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[ 1 ];
			AdvertisementManager.Instance.ShowAd( eAdsLoop.INCENTIVIZED );
		}
	}

	public void OnCategoryThreeClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenu();
		// The Count check keeps index 2 inside the list before it is read.
		if( categoriesList.Count > 2 && categoriesList[ 2 ].isLocked )
		{
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Bacons Category";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[ 2 ];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[ 2 ];
			AdvertisementManager.Instance.ShowAd( eAdsLoop.INCENTIVIZED );
		}
	}

	public void OnUnlockEverythingClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenu();
		Singleton<InAppPurchases>.Instance.purchaseEverything();
	}

	public void OnCloseButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenu();
	}

	public void OnRestoreButtonClicked()
	{
	}
}
