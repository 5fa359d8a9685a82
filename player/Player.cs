// The start: builds the objects the game's scene would hold, runs the frame loop and reads taps typed
// on standard input, one a line. After each, it prints the open panels and what the top one shows.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using State = GameNavigationController.GameState;

/// <summary>
/// Holds the built scene between commands: Start fills navigation and prefabs, and Command, Shown
/// and Find all read the top of navigation.panels.
/// </summary>
public static class Player
{
	/// <summary>
	/// Seconds per simulated frame; every command ends with one Engine.Step of this length, and
	/// wait counts in these units.
	/// </summary>
	const float Frame = 0.02f;
	/// <summary>
	/// Inactive parent of every panel template, so templates neither wake nor update, and Singleton
	/// lookups, which check activeInHierarchy, never find them.
	/// </summary>
	static GameObject prefabs;
	static GameNavigationController navigation;

	/// <summary>
	/// Reads commands until input ends or a line trims to quit; Command runs each one and prints
	/// the new state.
	/// </summary>
	public static void Main()
	{
		Start();
		for( string line; ( line = Console.ReadLine() ) != null && line.Trim() != "quit"; )
			Command( line );
	}

	// A new run: the scene as it is built at start, with the kept PlayerPrefs.
	public static void Start()
	{
		// Clears objects, pending invokes and queued answers, and drops the cached PlayerPrefs, so
		// the next read reloads the file and unlocks from an earlier run stay.
		Engine.Reset();
		GameObject managers = Obj( "Managers", null );
		// Each AddComponent on this active root calls Awake at once, so GameManager reads the
		// scene locks and AdvertisementManager marks the session played here.
		managers.AddComponent<GameManager>();
		managers.AddComponent<InAppPurchases>();
		managers.AddComponent<AdvertisementManager>();
		// SoundManager looks this AudioSource up with GetComponent each time it plays, so it must
		// sit on the same object.
		managers.AddComponent<AudioSource>();
		SoundManager sound = managers.AddComponent<SoundManager>();
		// Every public AudioClip field gets a clip named after the field, so each sound log line
		// names the field that was played.
		foreach( FieldInfo clip in typeof( SoundManager ).GetFields() )
			if( clip.FieldType == typeof( AudioClip ) )
				clip.SetValue( sound, new AudioClip { name = clip.Name } );
		navigation = managers.AddComponent<GameNavigationController>();
		// One slot per GameState, filled by Panel at the state's int value;
		// GameNavigationController.Start pushes MainMenu on the first frame, so every slot must be
		// set before Engine.Step runs.
		navigation.panelPrefabs = new GameObject[ Enum.GetValues<State>().Length ];
		prefabs = Obj( "Prefabs", null );
		// Made inactive before any panel is parented under it; AddComponent on an inactive object
		// skips Awake, so panel scripts first wake on their Instantiate copies.
		prefabs.SetActive( false );
		// Room order matches GameManager's scene keys 0, 1 and 2 and the names of the selection
		// grid's items.
		Texture[] rooms = { Tex( "bathroom", 160, 160 ), Tex( "kitchen", 180, 120 ), Tex( "bedroom", 100, 150 ) };

		MainMenuPanel menu = Panel<MainMenuPanel>( State.MainMenu );
		Buttons( menu.gameObject, "Play:OnClickPlay", "Store:OnClickStore", "Feedback:OnClickFeedBack", "PrivacyPolicy:OnClickPrivacyPolicy", "MoreGames:OnClickMoreGames", "DailyBonus:OnDailyBonusClicked" );
		GameObject soundButton = Button( "Sound", menu.gameObject, "SoundOnBtnCallBack" );
		menu.musicOn = Obj( "MusicOn", soundButton );
		menu.musicOff = Obj( "MusicOff", soundButton );
		// Both icons sit under one button; MusicOff starts hidden, so only MusicOn is listed at
		// first.
		menu.musicOff.SetActive( false );
		Particles<EmitShineParticles>( "ShineParticles", menu.gameObject, 300, 200 );
		GameObject boxButton = Button( "SurpriseBox", menu.gameObject, "OnSurprizeBoxClicked", 300, 200 );
		SurprizeBox box = boxButton.AddComponent<SurprizeBox>();
		// Names and textures are in room order, index for index.
		box.categoriesText = new[] { "Bathroom", "Kitchen", "Bedroom" };
		box.categoriesTextures = rooms;
		boxButton.AddComponent<TweenScale>().duration = 0.5f;

		Buttons( Panel<PrivacyPolicyPanel>( State.PrivacyPolicy ).gameObject, "OK:OnOkButtonClicked" );
		// Has only the base script and no buttons.
		Panel<BasePanel>( State.DailyBonusPopup );

		RateScript rate = Panel<RateScript>( State.RateUsPopup );
		rate.emptyStar = Tex( "star_empty", 40, 40 );
		rate.fullStar = Tex( "star_full", 40, 40 );
		rate.starsRoot = Obj( "Stars", rate.gameObject );
		// Stars are named 1 to 5 under Stars, so tap 3 finds the third; each starts with the empty
		// star, sized 40x40 by Picture.
		for( int i = 1; i <= 5; i++ )
			Picture( Button( i.ToString(), rate.starsRoot, "btnStarClicked" ), rate.emptyStar );
		Buttons( rate.gameObject, "NotNow:btnNotNow", "Rate:btnRate" );

		StorePanel store = Panel<StorePanel>( State.Store );
		// Only the two lockable rooms; GameManager never locks key 0, the bathroom.
		store.itemsTextures = new[] { rooms[ 1 ], rooms[ 2 ] };
		Texture watch = Tex( "watch_video", 120, 40 );
		// Picture returns the UITexture, so the array holds the buttons' textures, both using the
		// watch_video art.
		store.watchVideoButtons = new[] { Picture( Button( "Kitchen", store.gameObject, "OnCategoryOneClicked" ), watch ), Picture( Button( "Bedroom", store.gameObject, "OnCategoryTwoClicked" ), watch ) };
		store.watchButtonGreyed = Tex( "watch_video_greyed", 120, 40 );
		// GetComponent on the UITexture reaches the UIButton on the same object.
		store.buyButton = Picture( Button( "UnlockEverything", store.gameObject, "OnUnlockEverythingClicked" ), Tex( "buy", 120, 40 ) ).GetComponent<UIButton>();
		store.buyButtonGreyed = Tex( "buy_greyed", 120, 40 );
		Buttons( store.gameObject, "Close:OnCloseButtonClicked" );

		SelectionScreenPanel selection = Panel<SelectionScreenPanel>( State.SelectionScene );
		GameObject grid = Button( "Grid", selection.gameObject, "ActiveCenterOnChild" );
		// The grid is itself a button with the ActiveCenterOnChild handler; its centring component
		// starts off, and Describe lists centring only once it is enabled.
		grid.AddComponent<UICenterOnChild>().enabled = false;
		selection.itemsinGrid = new GameObject[ rooms.Length ];
		for( int i = 0; i < rooms.Length; i++ )
		{
			// Items at x = -200, 0 and 200, named 0, 1 and 2 like GameManager's scene keys, each
			// with its own Lock child.
			selection.itemsinGrid[ i ] = Button( i.ToString(), grid, "OnSceneSelection", i * 200 - 200, 0 );
			Picture( selection.itemsinGrid[ i ], rooms[ i ] );
			Obj( "Lock" + i, selection.itemsinGrid[ i ] );
		}
		selection.selectionparticle = Particles<EmitSlectionParticle>( "SelectionParticles", selection.gameObject, 0, 0 );

		WatchVideoPopup watchVideo = Panel<WatchVideoPopup>( State.WatchVideoPopUp );
		watchVideo.itemToUnlockTexture = Obj( "Picture", watchVideo.gameObject ).AddComponent<UITexture>();
		// Both widgets start without texture or text; Describe shows the picture only once
		// mainTexture is set.
		watchVideo.itemToUnloclText = Obj( "Name", watchVideo.gameObject ).AddComponent<UILabel>();
		Buttons( watchVideo.gameObject, "WatchVideo:OnWatchVideoButtonClicked", "Store:OnStoreButtonClicked", "UnlockEverything:OnUnlockEverythingClicked", "Cancel:OnCancelButtonClicked" );
		Buttons( Panel<TryLaterVideoPopup>( State.TryLaterVideoPopup ).gameObject, "OK:OnOKButtonClicked", "UnlockEverything:OnUnlockEverythingClicked" );
		GameObject congratulations = Panel<StoreCongratzPopup>( State.StoreCongratzPopup ).gameObject;
		congratulations.AddComponent<TweenAlpha>().enabled = false;
		Obj( "Text", congratulations ).AddComponent<UILabel>().text = "Congratulations, it is unlocked!";

		// Room returns the panel object, so Bathroom sits beside its CleanupPanel; the kitchen
		// gets only CleanupPanel.
		Bathroom bathroom = Room( State.BathroomCleanup, "Towel", "Soap", "Toothbrush" ).AddComponent<Bathroom>();
		bathroom.binParent = Obj( "Bin", bathroom.gameObject, 300, -200 );
		bathroom.binItemgesture = BinHint( bathroom.gameObject );
		Shower( bathroom.gameObject );
		Room( State.KitchenCleanup, "Plate", "Cup", "Pan" );
		BedRoom bedroom = Room( State.BedRoomCleanup, "Pillow", "Book", "Teddy" ).AddComponent<BedRoom>();
		bedroom.binParent = Obj( "Bin", bedroom.gameObject, 250, -200 );
		bedroom.binItemgesture = BinHint( bedroom.gameObject );

		Engine.Step( Frame );
		// Two frames: on the first, GameNavigationController.Start instantiates the main menu,
		// which is not in that frame's snapshot of objects; the second runs the menu's Start and
		// Update.
		Engine.Step( Frame );
		Show();
	}

	/// <summary>
	/// novideo makes later rewarded videos fail; a missing NAME, or a missing drag target, prints
	/// the usage; tap sends OnClick, press and release send OnPress, and move sends OnDrag with the
	/// offset to X Y, e.g. an item at (-150, -150) moved to 0 0 gets (150, 150).
	/// </summary>
	public static void Command( string line )
	{
		// Empty entries are dropped, so runs of spaces make no empty words; the second word, when
		// present, is looked up only in the top panel.
		string[] word = line.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
		GameObject target = word.Length > 1 ? Find( word[ 1 ] ) : null;
		string verb = word.Length > 0 ? word[ 0 ] : "";
		// Steps whole frames until the total is within 0.001 of the request: wait 1 takes 50
		// frames, because float sums of 0.02 land near 1 but not exactly on it, and the final step
		// below adds a 51st.
		if( verb == "wait" )
			for( float waited = 0; waited < float.Parse( word[ 1 ] ) - 0.001f; waited += Frame )
				Engine.Step( Frame );
		else if( verb == "novideo" )
			AdNetwork.videoAvailable = false;
		else if( target == null || ( verb == "drag" && Find( word[ 2 ] ) == null ) )
			Console.WriteLine( "commands: tap NAME, press NAME, release NAME, drag ITEM TARGET, move NAME X Y, wait SECONDS, novideo, quit; NAME is shown in the top panel" );
		else if( verb == "tap" )
			target.SendMessage( "OnClick" );
		else if( verb == "press" || verb == "release" )
			target.SendMessage( "OnPress", verb == "press" );
		else if( verb == "move" )
			target.SendMessage( "OnDrag", new Vector3( float.Parse( word[ 2 ] ), float.Parse( word[ 3 ] ), 0 ) - target.transform.localPosition );
		else if( verb == "drag" )
			Drag( target, Find( word[ 2 ] ) );
		// Every command, the usage case included, ends with one more frame, which runs queued
		// billing answers and due invokes before the state is printed.
		Engine.Step( Frame );
		Show();
	}

	// Press, move onto the target, the physics trigger when both colliders meet there, release.
	static void Drag( GameObject item, GameObject place )
	{
		item.SendMessage( "OnPress", true );
		// UIDragObject adds this world offset to localPosition, which moves the world position by
		// the same amount because parents here only translate.
		item.SendMessage( "OnDrag", place.transform.position - item.transform.position );
		Vector3 gap = place.transform.position - item.transform.position;
		// Measured again after the drag, so an item whose dragger is off stays put and gets no
		// trigger; only x and y must meet, and the item's collider must be enabled.
		if( gap.x == 0 && gap.y == 0 && item.GetComponent<Collider>().enabled && place.GetComponent<Collider>() != null )
			item.SendMessage( "OnTriggerEnter", place.GetComponent<Collider>() );
		item.SendMessage( "OnPress", false );
	}

	// The active objects of the top panel, in hierarchy order.
	public static List<GameObject> Shown()
	{
		var shown = new List<GameObject>();
		// With no panel open the list stays empty, so Find returns null and commands print the
		// usage.
		if( navigation.panels.Count > 0 )
			Collect( navigation.panels[ navigation.panels.Count - 1 ].transform, shown );
		return shown;
	}

	public static GameObject Find( string name )
	{
		// First match in hierarchy order, so a repeated name gives the earliest object.
		return Shown().Find( go => go.name == name );
	}

	/// <summary>
	/// Walks children depth-first in order; an inactive child is skipped together with its whole
	/// subtree, and the panel root itself is not listed.
	/// </summary>
	static void Collect( Transform parent, List<GameObject> shown )
	{
		foreach( Transform child in parent )
			if( child.gameObject.activeSelf )
			{
				shown.Add( child.gameObject );
				Collect( child, shown );
			}
	}

	static void Show()
	{
		// Panel copies keep their template names, so the chain reads as GameState names, e.g.
		// MainMenu > Store.
		Console.WriteLine( "== panels: " + string.Join( " > ", navigation.panels.ConvertAll( p => p.name ) ) + " | volume " + AudioListener.volume );
		Console.WriteLine( "   " + string.Join( ", ", Shown().ConvertAll( Describe ) ) );
	}

	/// <summary>
	/// Adds a tag for each kind of control found; the first bathroom item, for example, reads Towel
	/// (drag) [towel 100x100] at (-150, -150).
	/// </summary>
	static string Describe( GameObject go )
	{
		string text = go.name;
		if( go.GetComponent<UIButton>() != null )
			text += go.GetComponent<UIButton>().isEnabled ? " (tap)" : " (off)";
		if( go.GetComponent<UIEventTrigger>() != null )
			text += " (press)";
		// Drag is shown only while the dragger is enabled, but the position is listed whenever a
		// dragger or position tween exists.
		if( go.GetComponent<UIDragObject>() != null && go.GetComponent<UIDragObject>().enabled )
			text += " (drag)";
		UITexture texture = go.GetComponent<UITexture>();
		if( texture != null && texture.mainTexture != null )
			text += " [" + texture.mainTexture.name + " " + texture.width + "x" + texture.height + "]";
		if( go.GetComponent<UILabel>() != null )
			text += " \"" + go.GetComponent<UILabel>().text + "\"";
		if( go.GetComponent<UIProgressBar>() != null )
			text += " =" + go.GetComponent<UIProgressBar>().value;
		if( go.GetComponent<UIDragObject>() != null || go.GetComponent<TweenPosition>() != null )
			text += " at " + go.transform.localPosition;
		if( go.transform.localScale.x < 0 )
			text += " mirrored";
		if( go.GetComponent<TweenRotation>() != null && go.GetComponent<TweenRotation>().enabled )
			text += " turning";
		if( go.GetComponent<UICenterOnChild>() != null && go.GetComponent<UICenterOnChild>().enabled )
			text += " centring";
		return text;
	}

	static GameObject Obj( string name, GameObject parent, float x = 0, float y = 0 )
	{
		var go = new GameObject( name );
		// A null parent leaves the object at the root; the position is set after parenting, so it
		// is relative to the parent.
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3( x, y, 0 );
		return go;
	}

	static GameObject Button( string name, GameObject parent, string handler, float x = 0, float y = 0 )
	{
		GameObject go = Obj( name, parent, x, y );
		// When tapped, the handler name is sent upwards with this object as the value, so a panel
		// script above it receives it.
		go.AddComponent<UIButton>().onClick = handler;
		return go;
	}

	// Each "Name:Handler" becomes a button of that name.
	static void Buttons( GameObject parent, params string[] buttons )
	{
		foreach( string button in buttons )
			Button( button.Split( ':' )[ 0 ], parent, button.Split( ':' )[ 1 ] );
	}

	// Missing art: a blank texture with a size.
	static Texture Tex( string name, int width, int height )
	{
		return new Texture { name = name, width = width, height = height };
	}

	static UITexture Picture( GameObject go, Texture texture )
	{
		UITexture picture = go.AddComponent<UITexture>();
		picture.mainTexture = texture;
		// Copies the texture's width and height onto the widget, so mainTexture must be set first.
		picture.MakePixelPerfect();
		return picture;
	}

	static T Panel<T>( State state ) where T : Component, new()
	{
		GameObject panel = Obj( state.ToString(), prefabs );
		// The template is named after its state and stored at that state's index, so its copy's
		// name is what the panels line shows.
		navigation.panelPrefabs[ (int)state ] = panel;
		return panel.AddComponent<T>();
	}

	static GameObject Particles<T>( string name, GameObject parent, float x, float y ) where T : Component, new()
	{
		GameObject go = Obj( name, parent, x, y );
		go.AddComponent<T>();
		// ParticleEmitter.EmitTheParticles plays the ParticleSystem on the same object, and
		// Instance finds only an active emitter, the one in an open panel's copy.
		go.AddComponent<ParticleSystem>();
		return go;
	}

	// Items hidden until the room shows them, each with its hint and a place tagged like it.
	static GameObject Room( State state, params string[] items )
	{
		CleanupPanel room = Panel<CleanupPanel>( state );
		// One particle object is shared by all items of the room.
		Transform particles = Particles<EmitRoomItemParticle>( "RoomParticles", room.gameObject, 0, 0 ).transform;
		room.items = new GameObject[ items.Length ];
		for( int i = 0; i < items.Length; i++ )
		{
			// Places sit at y = 150 and items at y = -150, both at x = -150, 0 and 150, so each
			// item starts straight below its place.
			GameObject place = Obj( items[ i ] + "Place", room.gameObject, i * 150 - 150, 150 );
			place.tag = items[ i ];
			place.AddComponent<BoxCollider>();
			GameObject item = room.items[ i ] = Obj( items[ i ], room.gameObject, i * 150 - 150, -150 );
			item.tag = items[ i ];
			// Hidden until CleanupPanel shows it; Start shows the first of the list.
			item.SetActive( false );
			RoomITem roomItem = item.AddComponent<RoomITem>();
			roomItem.roomParticle = particles;
			roomItem.guesture = new[] { Obj( items[ i ] + "Hint", item ) };
			// Without MakePixelPerfect the widget keeps its default 100x100.
			item.AddComponent<UITexture>().mainTexture = Tex( items[ i ].ToLower(), 100, 100 );
			item.AddComponent<ToolController>();
			item.AddComponent<BoxCollider>();
			item.AddComponent<UIDragObject>();
			TweenRotation turn = item.AddComponent<TweenRotation>();
			turn.to = new Vector3( 0, 0, 360 );
			// A full turn on z that stays off until something enables it; Describe then shows
			// turning.
			turn.enabled = false;
		}
		return room.gameObject;
	}

	static GameObject BinHint( GameObject room )
	{
		GameObject hint = Obj( "BinHint", room, 0, -300 );
		TweenPosition move = hint.AddComponent<TweenPosition>();
		move.from = hint.transform.localPosition;
		// The tween starts from the hint's initial local position; the hint and the tween both
		// start off.
		move.enabled = false;
		hint.SetActive( false );
		return hint;
	}

	// The bottle's first child holds its tilt and the press trigger; its parent is dragged.
	static void Shower( GameObject room )
	{
		GameObject holder = Obj( "ShowerParent", room, -300, 0 );
		holder.AddComponent<UIDragObject>();
		GameObject bottle = Obj( "Bottle", holder );
		GameObject image = Obj( "BottleImage", bottle );
		TweenRotation tilt = image.AddComponent<TweenRotation>();
		tilt.to = new Vector3( 0, 0, 45 );
		tilt.enabled = false;
		UIEventTrigger trigger = image.AddComponent<UIEventTrigger>();
		trigger.onPress = "ParentPress";
		// These messages are offered to each object from BottleImage upwards, through Bottle,
		// where ApplyShower sits, and ShowerParent to the room.
		trigger.onRelease = "ParentRelease";
		ApplyShower shower = bottle.AddComponent<ApplyShower>();
		shower.showerParticles = Obj( "SprayLeft", bottle );
		shower.showerParticleright = Obj( "SprayRight", bottle );
		shower.guesture = new[] { Obj( "ShowerHint", room ), Obj( "ShowerHint2", room ) };
		shower.progressBar = Obj( "Progress", Obj( "ProgressHolder", room ) ).AddComponent<UIProgressBar>();
	}
}
