/*
 * Shows ads through the ad network and marks in PlayerPrefs that a session was played. ShowAd
 * gives an interstitial for the main-menu loop and otherwise asks for a rewarded video; if none is
 * had, the try-later popup opens, while a finished one unlocks InAppPurchases' itemToUnlock,
 * broadcasts RewardUser and UpdateUIChanges, then opens the congratulations popup.
 */
using UnityEngine;

public class AdvertisementManager : MonoBehaviour
{
	public bool firstSessionPlayed;

	public static AdvertisementManager Instance
	{
		get { return Singleton<AdvertisementManager>.Instance; }
	}

	private void Awake()
	{
		// True when an earlier run was played; this run counts for the next one.
		firstSessionPlayed = PlayerPrefs.GetInt( "SESSION_PLAYED", 0 ) == 1;
		PlayerPrefs.SetInt( "SESSION_PLAYED", 1 );
	}

	public void HideBannerAd()
	{
		AdNetwork.HideBanner();
	}

	public void ShowAd( eAdsLoop loop )
	{
		if( loop == eAdsLoop.MAINMENU )
			AdNetwork.ShowInterstitial();
		else if( !AdNetwork.ShowRewardedVideo( OnVideoFinished ) )
			GameNavigationController.Instance.PushPanel( GameNavigationController.GameState.TryLaterVideoPopup );
	}

	private void OnVideoFinished()
	{
		Singleton<GameManager>.Instance.UnlockScene( Singleton<InAppPurchases>.Instance.itemToUnlock );
		NGUITools.Broadcast( "RewardUser" );
		NGUITools.Broadcast( "UpdateUIChanges" );
		GameNavigationController.Instance.PushPanel( GameNavigationController.GameState.StoreCongratzPopup );
	}
}
