using UnityEngine;

// Each room panel: its items show one at a time; RoomITem sends ActiveNextRoomItem up once an item
// is placed, and when none is left the room is clean and the panel closes.
public class CleanupPanel : BasePanel
{
	public GameObject[] items;

	private void Start()
	{
		Singleton<GameManager>.Instance.roomItems.Clear();
		Singleton<GameManager>.Instance.roomItems.AddRange( items );
		ActiveNextRoomItem();
	}

	private void ActiveNextRoomItem()
	{
		if( Singleton<GameManager>.Instance.roomItems.Count > 0 )
			Singleton<GameManager>.Instance.roomItems[ 0 ].SetActive( true );
		else
			GameNavigationController.Instance.PopMenu();
	}
}
