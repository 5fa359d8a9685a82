/*
 * Keeps a stack of open panels, the last being the top: PushPanel adds a copy of the state's
 * prefab and PopMenu destroys the top copy. Start opens the main menu, so panelPrefabs must be
 * filled before the first frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameNavigationController : MonoBehaviour
{
	public enum GameState
	{
		MainMenu,
		PrivacyPolicy,
		SelectionScene,
		RateUsPopup,
		DailyBonusPopup,
		Store,
		WatchVideoPopUp,
		TryLaterVideoPopup,
		StoreCongratzPopup,
		BathroomCleanup,
		KitchenCleanup,
		BedRoomCleanup
	}

	// One prefab for each state, in the order of GameState.
	public GameObject[] panelPrefabs;
	public List<GameObject> panels = new List<GameObject>();

	public static GameNavigationController Instance
	{
		get { return Singleton<GameNavigationController>.Instance; }
	}

	private void Start()
	{
		PushPanel( GameState.MainMenu );
	}

	public void PushPanel( GameState state )
	{
		panels.Add( Instantiate( panelPrefabs[ (int)state ] ) );
	}

	public void PopMenu()
	{
		GameObject top = panels[ panels.Count - 1 ];
		panels.Remove( top );
		Destroy( top );
	}
}
