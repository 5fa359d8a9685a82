// Stand-in for the ad network's SDK: banner, interstitial and rewarded video, printed as a player
// would see them. A shown video finishes at once; videoAvailable false means none can be had.
using UnityEngine;

public static class AdNetwork
{
	public static bool videoAvailable = true;

	public static void HideBanner()
	{
		Debug.Log( "ads: banner hidden" );
	}

	public static void ShowInterstitial()
	{
		Debug.Log( "ads: interstitial shown" );
	}

	public static bool ShowRewardedVideo( System.Action finished )
	{
		Debug.Log( videoAvailable ? "ads: rewarded video watched to the end" : "ads: no video available" );
		if( videoAvailable )
			finished();
		return videoAvailable;
	}
}
