/*
 * Rating popup. Start collects the children of starsRoot as star widgets. Clicking a star fills
 * that many stars and records the count. The rate button sends low ratings to an email draft and
 * higher ones to the store listing. Both exits pop the panel and log an analytics event.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel
{
	public Texture emptyStar;
	public Texture fullStar;
	public GameObject starsRoot;

	private List<GameObject> stars;
	/// <summary>
	/// Defaults to one star, so pressing rate without touching a star takes the email path.
	/// </summary>
	private int currentStars = 1;

	private string rateUsURL = "market://details?id=" + Constants.GAME_BUNDLE_ID;
	private void Start()
	{
		stars = new List<GameObject>();
		foreach ( Transform child in starsRoot.transform ) {
			stars.Add( child.gameObject );
		}
		currentStars = 1;
	}

	private void DisableAll()
	{
		foreach ( GameObject star in stars ) {
			star.GetComponent<UITexture>().mainTexture = emptyStar;
		}
	}
	
	private void Enable( int count )
	{
		DisableAll();
		for ( int i = 0; i < count; i++ ) {
			stars[i].GetComponent<UITexture>().mainTexture = fullStar;
		}
	}

	public void btnStarClicked( GameObject star )
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		// The star object's name must be a number: a name of "4" fills the first four stars in
		// child order, and a name that is not a number makes int.Parse throw.
		int starsCount = int.Parse( star.gameObject.name );
		Enable( starsCount );
		currentStars = starsCount;
	}

	public void btnNotNow()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GoogleAnalytics.LogEvent( "Feedback", "Not Now", "Button Clicked", 0 );
		GameNavigationController.Instance.PopMenu();
	}

	public void btnRate()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenu();
		// Ratings of 1 to 3 open an email draft, while 4 or 5 open the store listing built from
		// the bundle ID.
		if ( currentStars <= 3 ) {
			GoogleAnalytics.LogEvent( "Feedback", "Rate", "Email", 0 );
			SendEmail();
		} else {
			GoogleAnalytics.LogEvent( "Feedback", "Rate", "Store", 0 );
			Application.OpenURL( rateUsURL );
		}
	}

	private void SendEmail()
	{
		string email = "info@gamestudio.example";
		string subject = MyEscapeURL( "Deficiencies in " + Constants.GAME_NAME );
		string body = MyEscapeURL( "Hello! Following is what I think can improve the game " + Constants.GAME_NAME + "\n\nSent from Anroid" );
		Application.OpenURL( "mailto:" + email + "?subject=" + subject + "&body=" + body );
	}
	
	private string MyEscapeURL( string url )
	{
		// EscapeURL turns spaces into "+", and this rewrites them as %20 for the mailto subject
		// and body, so "Hello world" becomes "Hello%20world".
		return WWW.EscapeURL( url ).Replace( "+", "%20" );
	}
}
