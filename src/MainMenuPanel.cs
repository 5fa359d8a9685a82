/*
 * Main menu screen. On start it hides the banner ad, clears GameManager's isFromMainMenu flag and
 * logs a screen view. Each button plays the button sound, then either pushes a navigation state
 * onto GameNavigationController or asks GameManager to show more apps. The sound button switches
 * the global listener volume between 0 and 1 and swaps the two indicator objects to match.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel
{

	private void Start()
	{
		AdvertisementManager.Instance.HideBannerAd();
		// SelectionScreenPanel shows an ad when this flag is false, so reaching that screen from
		// this menu triggers the ad.
		Singleton<GameManager>.Instance.isFromMainMenu = false;
		GoogleAnalytics.LogScreenView( "MainMenu Screen" );
	}

	public void OnClickPrivacyPolicy()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel( GameNavigationController.GameState.PrivacyPolicy );
	}

	public void OnClickPlay()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel( GameNavigationController.GameState.SelectionScene );
	}

	public void OnClickMoreGames()
	{
		
		Singleton<SoundManager>.Instance.PlayButtonSound();
		Singleton<GameManager>.Instance.ShowMoreApps();
	}

	public void OnClickFeedBack()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel( GameNavigationController.GameState.RateUsPopup );
	}

	public void OnDailyBonusClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel( GameNavigationController.GameState.DailyBonusPopup );
	}

	public void OnClickStore()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel( GameNavigationController.GameState.Store );
	}

	public GameObject musicOn;
	public GameObject musicOff;

	public void SoundOnBtnCallBack()
	{

	
		
		Singleton<SoundManager>.Instance.PlayButtonSound();
		// Volume is treated as on or off: exactly 0 counts as muted, and any other value is
		// switched to 0.
		if( AudioListener.volume == 0 )
		{
		
		
		AudioListener.volume = 1;
			musicOff.SetActive( false );
			musicOn.SetActive( true );

		}
		else
		{
		
		
		AudioListener.volume = 0;
			musicOff.SetActive( true );
			musicOn.SetActive( false );
		}
	}

}
