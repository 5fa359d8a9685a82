/*
 * Surprise box icon. Start scans sceneDictionary's items in order for the first locked one, stores
 * that index under SBOX_ITEMS and hides the box. If a locked item exists, the box appears after 10
 * s, or after 25 s when firstSessionPlayed is false, and shrinks away 20 s later. Clicking it
 * rescans from the stored index, hands the found item, label and texture to InAppPurchases and
 * opens the watch-video popup. RewardUser and ToggleSurprizeBoxClicked, called from outside,
 * complete or cancel that click.
 */
using UnityEngine;
using System.Collections.Generic;

public class SurprizeBox : MonoBehaviour
{
	private int itemsToUnlockCount;
	public string[] categoriesText;
	public Texture[] categoriesTextures;
	private bool surprizeBoxUsed;
	private bool surprizeBoxClick;
	private int surprizeBoxItemIndex;
	private List<BaseItem> itemsToUnlock;

	
	private void Start()
	{
		itemsToUnlock = new List<BaseItem>( Singleton<GameManager>.Instance.sceneDictionary.Values );
		itemsToUnlockCount = itemsToUnlock.Count;
		// Start always scans from 0, so the stored index is the first locked item overall.
		int surpriseBoxPlayerPref = 0;
		int i = surpriseBoxPlayerPref;
		for ( ; i < itemsToUnlockCount; i++ ) {
			if ( itemsToUnlock[i].isLocked ) {
				break;
			}
		}
		surpriseBoxPlayerPref = i;
		PlayerPrefs.SetInt( "SBOX_ITEMS", surpriseBoxPlayerPref );
		PlayerPrefs.Save();

		gameObject.SetActive( false );
		// If every item is unlocked, the scan ends at the count and the icon never appears.
		if ( surpriseBoxPlayerPref < itemsToUnlockCount ) {
			if ( !surprizeBoxUsed ) {
			if(AdvertisementManager.Instance.firstSessionPlayed){
				Invoke( "TurnOnIcon", 10.0f );}
			else{
					Invoke( "TurnOnIcon", 25.0f );
				}
				}
		} else {
			gameObject.SetActive( false );
		}
		
	}
	

	
	private void TurnOnIcon()
	{
		EmitShineParticles.Instance.EmitTheParticles ();
		gameObject.SetActive( true );
		Invoke( "TurnOffIcon", 20.0f );
	}
	
	private void TurnOffIcon()
	{
		gameObject.GetComponent<TweenScale>().PlayReverse();
		Invoke( "TurnOffSurprizeBox", 1.0f );
	}
	
	public void OnSurprizeBoxClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		surprizeBoxClick = true;
		// The scan resumes at the stored index. For example, with items 0 and 1 unlocked and 2
		// locked, it stops at 2, so categoriesText and categoriesTextures must have an entry at
		// that index.
		int surpriseBoxPlayerPref = PlayerPrefs.GetInt( "SBOX_ITEMS", 0 );
		int i = surpriseBoxPlayerPref;
		for ( ; i < itemsToUnlockCount; i++ ) {
			if ( itemsToUnlock[i].isLocked ) {
				break;
			}
		}
		surpriseBoxPlayerPref = i;
		PlayerPrefs.SetInt( "SBOX_ITEMS", surpriseBoxPlayerPref );
		PlayerPrefs.Save();
		
		if ( surpriseBoxPlayerPref < itemsToUnlockCount ) {
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock[surpriseBoxPlayerPref];
			Singleton<InAppPurchases>.Instance.itemToUnlockText = categoriesText[surpriseBoxPlayerPref];
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = categoriesTextures[surpriseBoxPlayerPref];
			// This is the index after the offered item; RewardUser writes it to SBOX_ITEMS so
			// later scans begin past it.
			surprizeBoxItemIndex = surpriseBoxPlayerPref + 1;
			GameNavigationController.Instance.PushPanel( GameNavigationController.GameState.WatchVideoPopUp );
		}
	}
	

	
	public void TurnOffSurprizeBox()
	{
		surprizeBoxUsed = true;
		gameObject.SetActive( false );
	}
	
	public void RewardUser()
	{
		// Only a click that ToggleSurprizeBoxClicked has not cancelled records the new index and
		// hides the box.
		if ( surprizeBoxClick ) {
			PlayerPrefs.SetInt( "SBOX_ITEMS", surprizeBoxItemIndex );
			TurnOffSurprizeBox();
		}
	}
	
	public void ToggleSurprizeBoxClicked()
	{
		if ( surprizeBoxClick ) {
			surprizeBoxClick = false;
		}
	}
}
