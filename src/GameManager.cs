/*
 * Holds state that scripts share through the singleton: scene locks keyed by index strings and the
 * current room's remaining items. Awake builds the locks from PlayerPrefs, and UnlockScene both
 * clears a lock and stores it, so an unlock lasts into later runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
	public int waterDropsNumber;
	public List<GameObject> showerBottlegesture = new List<GameObject>();
	public bool showerBottlePressed;
	public bool isFromMainMenu;
	public bool onUnlockCharacterClicked;
	public int gamepanel;
	public List<GameObject> roomItems = new List<GameObject>();
	public Dictionary<string, BaseItem> sceneDictionary = new Dictionary<string, BaseItem>();

	private void Awake()
	{
		// Key "0" is the free bathroom; the others stay locked until an unlock is kept.
		string[] names = { "Bathroom", "Kitchen", "Bedroom" };
		for( int i = 0; i < names.Length; i++ )
		{
			// Index 0 is never locked; Kitchen at 1 stays locked while UNLOCKED_Kitchen reads 0 or
			// is absent.
			bool locked = i > 0 && PlayerPrefs.GetInt( "UNLOCKED_" + names[ i ], 0 ) == 0;
			sceneDictionary.Add( i.ToString(), new BaseItem { itemName = names[ i ], isLocked = locked } );
		}
	}

	public void UnlockScene( BaseItem item )
	{
		item.isLocked = false;
		PlayerPrefs.SetInt( "UNLOCKED_" + item.itemName, 1 );
	}

	public void ShowMoreApps()
	{
		Application.OpenURL( "market://search?q=pub:Example%20Studio" );
	}
}
