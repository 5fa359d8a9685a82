/*
 * Xunit tests that drive the game with text commands and check both the console transcript and
 * live game state. The constructor sends console output to one shared writer, points PlayerPrefs
 * at a new temp file, resets the billing and ad stubs, and starts the player, so each test begins
 * at the main menu with nothing unlocked. Run clears the transcript before it replays commands, so
 * each returned string holds only what those commands printed. Some tests call Player.Start again
 * against the same prefs file to check what lasts across a restart.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test is a new player on a fresh PlayerPrefs file, driven by the player's own commands.
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// The game reports ads, analytics, panels, sounds, particles and opened URLs by writing to
		// the console, so the assertions search this captured text.
		Console.SetOut( output );
		// GetTempFileName creates a new empty file, so unlocks made by other tests can't carry
		// over into this one.
		PlayerPrefs.file = Path.GetTempFileName();
		// Each test starts with purchases unpaid and a rewarded video available; tests switch
		// these with Billing.answersPaid or the "novideo" command.
		Billing.answersPaid = false;
		AdNetwork.videoAvailable = true;
		Player.Start();
	}

	string Run( params string[] commands )
	{
		// Clearing the builder keeps the same writer installed as Console.Out, which a new writer
		// would not.
		output.GetStringBuilder().Clear();
		foreach( string command in commands )
			Player.Command( command );
		return output.ToString();
	}

	static bool Shown( string name )
	{
		return Player.Find( name ) != null;
	}

	static bool Locked( string key )
	{
		// Keys are room indices as strings. The tests use "1" for the Kitchen and "2" for the
		// Bedroom, and a missing key throws.
		return Singleton<GameManager>.Instance.sceneDictionary[ key ].isLocked;
	}

	[Fact]
	public void StartOpensTheMainMenu()
	{
		// No command has run yet, so the transcript holds only what Player.Start printed in the
		// constructor.
		string start = output.ToString();
		Assert.Contains( "ads: banner hidden", start );
		Assert.Contains( "analytics: screen MainMenu Screen", start );
		Assert.Contains( "panels: MainMenu |", start );
	}

	[Fact]
	public void SoundToggleMutesAndUnmutes()
	{
		Run( "tap Sound" );
		Assert.Equal( 0, AudioListener.volume );
		Assert.True( Shown( "MusicOff" ) && !Shown( "MusicOn" ) );
		Run( "tap Sound" );
		Assert.Equal( 1, AudioListener.volume );
		Assert.True( Shown( "MusicOn" ) && !Shown( "MusicOff" ) );
	}

	[Fact]
	public void PrivacyPolicyOpensAndOkReturns()
	{
		Assert.Contains( "MainMenu > PrivacyPolicy |", Run( "tap PrivacyPolicy" ) );
		Assert.Contains( "panels: MainMenu |", Run( "tap OK" ) );
	}

	[Fact]
	public void RateUsFillsStarsAndSendsMailOrStorePage()
	{
		// Tapping star 2 fills the stars up to 2 and leaves star 3 empty.
		Assert.Contains( "2 (tap) [star_full 40x40], 3 (tap) [star_empty", Run( "tap Feedback", "tap 2" ) );
		// A two-star rating opens a mail draft and four stars opens the store page. Rating without
		// tapping a star also gives mail.
		Assert.Contains( "mailto:info@gamestudio.example?subject=Deficiencies%20in%20Tidy%20Up%20Rooms&body=Hello!%20", Run( "tap Rate" ) );
		Assert.Contains( "open URL: market://details?id=com.example.tidyuprooms", Run( "tap Feedback", "tap 4", "tap Rate" ) );
		Assert.Contains( "mailto:", Run( "tap Feedback", "tap Rate" ) );
		Assert.Contains( "panels: MainMenu |", Run( "tap Feedback", "tap NotNow" ) );
	}

	[Fact]
	public void MoreGamesOpensTheStudioPage()
	{
		Assert.Contains( "open URL: market://search?q=pub:", Run( "tap MoreGames" ) );
	}

	[Fact]
	public void DailyBonusPopupOpens()
	{
		Assert.Contains( "MainMenu > DailyBonusPopup |", Run( "tap DailyBonus" ) );
	}

	[Fact]
	public void StoreGreysWhatIsUnlockedAndCloses()
	{
		Assert.Contains( "Kitchen (tap) [watch_video 120x40], Bedroom (tap)", Run( "tap Store" ) );
		// Watching the Kitchen video unlocks that room, and waiting 6 seconds lets its
		// congratulation popup close before the Store opens again.
		Run( "tap Kitchen", "wait 6", "tap Store" );
		Assert.Contains( "Kitchen (off) [watch_video_greyed 120x40], Bedroom (tap)", Run( "tap Kitchen" ) );
		Assert.Contains( "panels: MainMenu |", Run( "tap Close" ) );
		Run( "tap Store" );
		// Panel 1 is the store above the main menu. Calling the handler directly has it close the
		// store after one second.
		GameNavigationController.Instance.panels[ 1 ].GetComponent<StorePanel>().OnCategoryThreeClicked();
		Assert.Contains( "panels: MainMenu |", Run( "wait 1" ) );
	}

	[Fact]
	public void VideoUnlocksARoomForGood()
	{
		Run( "tap Play", "tap 2" );
		// The popup opens on top of the selection scene that offered the video.
		Assert.Contains( "MainMenu > SelectionScene > StoreCongratzPopup |", Run( "tap WatchVideo" ) );
		Assert.False( Locked( "2" ) );
		// At 5 seconds the popup text's parent starts its alpha tween, and one more second closes
		// it.
		Run( "wait 5" );
		Assert.True( Player.Find( "Text" ).transform.parent.GetComponent<TweenAlpha>().enabled );
		Assert.Contains( "MainMenu > SelectionScene |", Run( "wait 1" ) );
		Assert.False( Shown( "Lock2" ) );
		// Restarting reads the same prefs file, so the unlock must persist.
		Player.Start();
		Assert.False( Locked( "2" ) );
	}

	[Fact]
	public void NoVideoOffersTryLater()
	{
		Assert.Contains( "MainMenu > TryLaterVideoPopup |", Run( "novideo", "tap Store", "tap Kitchen" ) );
		Assert.True( Locked( "1" ) );
		Assert.Contains( "panels: MainMenu |", Run( "tap OK" ) );
	}

	[Fact]
	public void UnlockEverythingUnpaidUnlocksNothing()
	{
		// Each way to reach UnlockEverything is tried unpaid: from the store, from the try-later
		// popup and from a locked room's popup.
		Run( "tap Store", "tap UnlockEverything", "novideo", "tap Store", "tap Kitchen", "tap UnlockEverything", "tap Play", "tap 1", "tap UnlockEverything" );
		Assert.True( Locked( "1" ) && Locked( "2" ) );
		Assert.False( Singleton<InAppPurchases>.Instance.EverythingUnlocked );
		Assert.Contains( "MainMenu > SelectionScene |", Run( "wait 0" ) );
	}

	[Fact]
	public void UnlockEverythingPaidUnlocksEveryRoom()
	{
		Billing.answersPaid = true;
		Assert.Contains( "MainMenu > StoreCongratzPopup |", Run( "tap Store", "tap UnlockEverything" ) );
		Assert.False( Locked( "1" ) || Locked( "2" ) );
		Assert.Contains( "UnlockEverything (off) [buy_greyed", Run( "wait 6", "tap Store" ) );
	}

	[Fact]
	public void SelectionShowsAdAndLocksAndCentres()
	{
		string selection = Run( "tap Play" );
		Assert.Contains( "ads: interstitial shown", selection );
		Assert.Contains( "0 (tap) [bathroom 160x160], 1 (tap) [kitchen 180x120], Lock1,", selection );
		Assert.Contains( "Grid (tap) centring", Run( "tap Grid" ) );
	}

	[Fact]
	public void FreeRoomOpensItsCleanupAfterParticles()
	{
		// The particles play at the tapped room's position, and its cleanup panel opens 1.5
		// seconds later. At 1.4 seconds the selection scene is still on top.
		Assert.Contains( "particles: SelectionParticles at (-200, 0)", Run( "tap Play", "tap 0" ) );
		Assert.Contains( "SelectionScene |", Run( "wait 1.4" ) );
		Assert.Contains( "SelectionScene > BathroomCleanup |", Run( "wait 0.1" ) );
	}

	[Fact]
	public void LockedRoomOffersItsVideo()
	{
		Assert.Contains( "Picture [kitchen 90x60], Name \"Kitchen\"", Run( "tap Play", "tap 1" ) );
		Assert.Contains( "Picture [bedroom 60x90]", Run( "tap Cancel", "tap 2" ) );
		Assert.Contains( "SelectionScene > Store |", Run( "tap Store" ) );
	}

	[Fact]
	public void SurpriseBoxShowsOnTimeAndOffersTheFirstLockedRoom()
	{
		Assert.False( Shown( "SurpriseBox" ) );
		// The box appears after 25 seconds, and 21 seconds later it is gone.
		Assert.Contains( "particles: ShineParticles", Run( "wait 25" ) );
		Assert.True( Shown( "SurpriseBox" ) );
		Run( "wait 20", "wait 1" );
		Assert.False( Shown( "SurpriseBox" ) );
		Player.Start();
		// With the Kitchen already unlocked, the box offers the Bedroom, the first room still
		// locked.
		Run( "tap Store", "tap Kitchen", "wait 6", "wait 4" );
		Assert.Contains( "Name \"Bedroom\"", Run( "tap SurpriseBox" ) );
		Run( "tap WatchVideo" );
		// This gives 3 here, against 1 when the box is cancelled, so the counter only moves on
		// when the box video is watched.
		Assert.Equal( 3, PlayerPrefs.GetInt( "SBOX_ITEMS" ) );
	}

	[Fact]
	public void CancelledSurpriseBoxIsNotCredited()
	{
		Run( "wait 25", "tap SurpriseBox", "tap Cancel", "tap Store", "tap Kitchen" );
		Assert.False( Locked( "1" ) );
		Assert.Equal( 1, PlayerPrefs.GetInt( "SBOX_ITEMS" ) );
	}

	string[] Bathroom()
	{
		// Waiting 1.5 seconds covers the particle delay before the cleanup panel opens.
		return new[] { "tap Play", "tap 0", "wait 1.5" };
	}

	[Fact]
	public void CleanupPlacesEachItemThenClosesTheRoom()
	{
		Run( Bathroom() );
		string placed = Run( "drag Towel TowelPlace", "wait 1" );
		Assert.Contains( "particles: RoomParticles at (-150, 150)", placed );
		// A placed item snaps onto its place, which is hidden, and only then does the next item,
		// Soap, appear.
		Assert.Contains( "Towel [towel 100x100] at (-150, 150), SoapPlace, Soap (drag)", placed );
		Assert.False( Shown( "TowelPlace" ) );
		// Placing the third item closes the room and returns to selection.
		Assert.Contains( "MainMenu > SelectionScene |", Run( "drag Soap SoapPlace", "wait 1", "drag Toothbrush ToothbrushPlace", "wait 1" ) );
	}

	[Fact]
	public void ItemStaysInPlayOnAWrongPlaceOrWhenNotHeld()
	{
		Run( Bathroom() );
		GameObject towel = Player.Find( "Towel" );
		// The towel enters its right place's trigger but is dropped on a wrong one, so it stays
		// draggable and the Soap never appears.
		towel.SendMessage( "OnTriggerEnter", Player.Find( "TowelPlace" ).GetComponent<Collider>() );
		Run( "drag Towel SoapPlace", "wait 1" );
		Assert.True( towel.GetComponent<UIDragObject>().enabled );
		Assert.True( Shown( "TowelPlace" ) && Shown( "SoapPlace" ) && !Shown( "Soap" ) );
	}

	[Fact]
	public void ShowerSpraysTheSideItIsOnAndStopsOnRelease()
	{
		Run( Bathroom() );
		string pressed = Run( "press BottleImage" );
		Assert.Contains( "sound: showerSound (loop)", pressed );
		Assert.Contains( "BottleImage (press) turning, SprayLeft, ProgressHolder, Progress =0", pressed );
		Assert.False( Shown( "ShowerHint" ) || Shown( "ShowerHint2" ) );
		// Moving the shower to x=100 mirrors it and switches the spray from left to right.
		Assert.Contains( "ShowerParent (drag) at (100, 0) mirrored, Bottle, BottleImage (press) turning, SprayRight,", Run( "move ShowerParent 100 0" ) );
		string released = Run( "release BottleImage" );
		Assert.Contains( "sound: stop showerSound", released );
		Assert.Contains( "ShowerParent (drag) at (100, 0), Bottle, BottleImage (press), ShowerHint,", released );
	}

	[Fact]
	public void BinHintMovesToTheBin()
	{
		Run( Bathroom() );
		// The bin hint's position depends on the room: x=100 in the bathroom and 250 in the
		// bedroom.
		Assert.Contains( "BinHint at (100, 164)", Run( "wait 3" ) );
		Player.Start();
		// The Bedroom is unlocked directly in the dictionary so no video is needed.
		Singleton<GameManager>.Instance.sceneDictionary[ "2" ].isLocked = false;
		Assert.Contains( "BinHint at (250, 164)", Run( "tap Play", "tap 2", "wait 1.5", "wait 3" ) );
	}
}
