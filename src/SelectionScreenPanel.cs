/*
 * Scene selection screen. Start logs the view, hides the banner, shows a MAINMENU-loop ad unless
 * isFromMainMenu is already true, sets that flag, plays the effects sound and updates the grid for
 * unlocked scenes. Picking an unlocked scene stores its numeric name in GameManager.gamepanel,
 * emits particles at it and pushes the matching cleanup state after 1.5 s. Picking a locked scene
 * hands its item, name and texture to InAppPurchases and opens the watch-video popup.
 */
using UnityEngine;

public class SelectionScreenPanel : BasePanel
{
	private BaseItem itemToUnlock;
	public GameObject[] itemsinGrid;
	public GameObject selectionparticle;
	

	private void Start()
	{
		GoogleAnalytics.LogScreenView( "Selection Screen" );
		AdvertisementManager.Instance.HideBannerAd();
		if( !Singleton<GameManager>.Instance.isFromMainMenu )
			ShowAd();
		// The flag is set after the check, so coming back here without passing the main menu skips
		// the ad; MainMenuPanel clears the flag again.
		Singleton<GameManager>.Instance.isFromMainMenu = true;
		Singleton<SoundManager>.Instance.PlaySoundEffectsSound();
		InitializeScenes();
		

	}
	public void ActiveCenterOnChild( GameObject obj )
	{
		obj.gameObject.GetComponent<UICenterOnChild>().enabled = true;
	}

	void ShowAd()
	{
		AdvertisementManager.Instance.ShowAd( eAdsLoop.MAINMENU );
	}

	public void InitializeScenes()
	{

		int i = 0;
		// Grid slots are paired with scene keys by enumeration order, so itemsinGrid must follow
		// sceneDictionary's order and have at least as many entries. Child 0 of a slot is hidden
		// when its scene is unlocked.
		foreach( string key in Singleton<GameManager>.Instance.sceneDictionary.Keys )
		{
			if( !Singleton<GameManager>.Instance.sceneDictionary[ key ].isLocked )
			{
				itemsinGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}

	}

	
	public void OnSceneSelection( GameObject scene )
	{
		itemToUnlock = Singleton<GameManager>.Instance.sceneDictionary[scene.name];
		Singleton<SoundManager>.Instance.PlayButton1Sound();
		if( !Singleton<GameManager>.Instance.sceneDictionary[scene.name].isLocked )
					{
					Debug.Log ("helo");
					// Scene object names must be "0", "1" or "2". SwitchPanel maps 0 to bathroom,
					// 1 to kitchen and 2 to bedroom cleanup, and any other number pushes nothing.
					Singleton<GameManager>.Instance.gamepanel = int.Parse( scene.name );
					selectionparticle.transform.position = scene.transform.position;
			EmitSlectionParticle.Instance.EmitTheParticles ();
					// The 1.5 s delay lets the selection particles play before the panel changes.
					Invoke ("SwitchPanel",1.5f);
					}
		else
		{
			Singleton<InAppPurchases>.Instance.itemToUnlock = Singleton<GameManager>.Instance.sceneDictionary[scene.name];
			Singleton<InAppPurchases>.Instance.itemToUnlockText = Singleton<GameManager>.Instance.sceneDictionary[scene.name].itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = scene.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel( GameNavigationController.GameState.WatchVideoPopUp );
		}
	}
	public void SwitchPanel()
	{
		if( Singleton<GameManager>.Instance.gamepanel == 0 ) 
			GameNavigationController.Instance.PushPanel( GameNavigationController.GameState.BathroomCleanup );

		else if ( Singleton<GameManager>.Instance.gamepanel == 1 )

			GameNavigationController.Instance.PushPanel( GameNavigationController.GameState.KitchenCleanup );
		
		else if ( Singleton<GameManager>.Instance.gamepanel == 2 )
			
			GameNavigationController.Instance.PushPanel( GameNavigationController.GameState.BedRoomCleanup );
	}
	


	private void UpdateUIChanges()
	{
		InitializeScenes();
	}

}
