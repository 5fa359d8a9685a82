/// <summary>
/// Chooses the ad that AdvertisementManager.ShowAd gives: MAINMENU an interstitial, others a
/// rewarded video.
/// </summary>
public enum eAdsLoop
{
	MAINMENU,
	INCENTIVIZED
}
