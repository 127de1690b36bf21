/*
 * Builds episode two: a player whose child head carries the lift script, the lift with its doors,
 * light and button panel, an inventory and hidden hand-held items, and then, through Floors, nine
 * inactive floors stored in the lift's room fields. Later steps read earlier objects back from
 * made by name, so the order of building matters: Floors needs FPS_Match and GameGui, and the
 * business card needs fpsBusinessCard. Link at the end fills Lift_Control's still-empty GameObject
 * fields from made. Each helper builds one repeated shape: an icon, a floor, a pick-up, a patient
 * or an ending.
 */
using UnityEngine;

public static partial class Levels
{
	static void EpisodeTwo()
	{
		// The player in the lift, the head on it, facing the doors (+z).
		GameObject player = Make("Player", V(0, 0, -2.15f));
		Add<PlayerWalk>(player);
		// The head is a child of Player, 1.2 above it at the same x and z.
		GameObject head = Make("Main Camera", V(0, 1.2f, -2.15f), "MainCamera", player);
		head.AddComponent<Camera>();
		Lift_Control lift = Add<Lift_Control>(head);
		Add<MusicController>(head);
		head.GetComponent<AudioSource>().loop = true;

		Make("Lift", V(0, 0, -2));
		Make("DoorLeft", V(-1.47f, 1.2f, 0));
		Make("DoorRight", V(1.47f, 1.2f, 0));
		Sound(Make("LiftSFX", V(0, 2, -2)));
		Make("FadeTo", V(0, 1.2f, -1.9f)).AddComponent<Renderer>();
		GameObject liftLight = Make("Lift light", V(0, 2.4f, -2));
		liftLight.AddComponent<Light>();
		Add<FlickerFast>(liftLight);

		// The panel on the right, its buttons inside its box and the backplate behind them.
		GameObject panel = Make("Lift_Buttons", V(1.2f, 1.2f, -2.15f), "liftButtons", collider: true, size: 0.3f);
		for (int i = 0; i < 9; i++)
		{
			// Row i / 3 and column i % 3: button 0 is at y 1.12, z -2.23, button 5 at y 1.20, z
			// -2.07, and button 8 at y 1.28, z -2.07. With size 0.04 on a 0.08 pitch they leave
			// gaps, and all of them lie inside the panel's 0.3 box around (1.2, 1.2, -2.15).
			GameObject button = Make("Button" + i, V(1.08f, 1.12f + i / 3 * 0.08f, -2.23f + i % 3 * 0.08f), "button" + i, panel, true, size: 0.04f);
			Renderer r = button.AddComponent<Renderer>();
			// Add fills any empty public Material field with a placeholder named after it, and
			// those placeholders are what buttonOff and baseOff hold when they are read below.
			MaterialSwitch materials = Add<MaterialSwitch>(button);
			// Button 8 is a key, with one slot; the others have the button and its base.
			r.materials = i == 8 ? new[] { materials.buttonOff } : new[] { materials.buttonOff, materials.baseOff };
		}
		// Its collider is turned off as soon as it is made, so raycasts pass through it and only
		// the buttons and the panel are left to hit.
		Make("Backplate", V(1.25f, 1.2f, -2.15f), "backplate", panel, true, size: 0.3f).GetComponent<Collider>().enabled = false;
		LiftPanel liftPanel = Add<LiftPanel>(panel);
		liftPanel.playerCamera = head;
		liftPanel.guiIcon = Icon("panelIcon");
		liftPanel.floor8Key = Make("floor8Key", V(1.1f, 1, -2.15f), parent: panel);
		Add<UILookAtCamera>(Make("hitPoint", V(0, 1.2f, -1)));

		// The inventory below the head, items 1 to 3 and the remove item 4 beside it.
		GameObject inventoryObject = Make("Inventory", V(0, 0.4f, -1.7f), "inventory", player, true, size: 0.1f);
		GameObject[] items = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Items are named 1 to 4, at x -0.3, -0.1, 0.1 and 0.3, and all are tagged invItem;
			// only the last, index 3, gets removeItem, and each gets its own icon, itemIcon1 to
			// itemIcon4.
			items[i] = Make((i + 1).ToString(), V(-0.3f + i * 0.2f, 0.45f, -1.7f), "invItem", inventoryObject, true);
			InventoryItem item = Add<InventoryItem>(items[i]);
			item.use = true;
			item.removeItem = i == 3;
			item.guiIcon = Icon("itemIcon" + (i + 1));
		}
		Inventory inventory = Add<Inventory>(inventoryObject);
		inventory.item1 = items[0];
		inventory.item2 = items[1];
		inventory.item3 = items[2];
		inventory.itemRemove = items[3];

		// What the hand holds, all hidden.
		GameObject match = Make("FPS_Match", V(0.2f, 1, -1.8f), active: false);
		match.AddComponent<AudioSource>();
		Add<MatchBehaviour>(match);
		// This flame and the light below are active themselves, but they stay hidden while
		// FPS_Match, their parent, is inactive.
		Make("MatchFlame", V(0.2f, 1.2f, -1.8f), parent: match).AddComponent<ParticleSystem>();
		Make("MatchLight", V(0.2f, 1.25f, -1.8f), parent: match).AddComponent<Light>();
		lift.fpsMatch = match;
		Make("fpsDocs", V(0.2f, 1, -1.8f), active: false);
		Make("fpsKey", V(0.2f, 1, -1.8f), active: false);
		Make("fpsBusinessCard", V(0, 1.2f, -1.8f), active: false).AddComponent<Renderer>();

		GameObject gui = Make("GameGui", V(0, 1.2f, -1.85f), "gameGui");
		gui.AddComponent<Renderer>();
		Add<Ep2Gui>(gui);
		// The inner Make creates Subtitles first, but the chain returns only SubtitleText, so the
		// next line fetches Subtitles back from made.
		Make("SubtitleText", V(0, 0.9f, -1.85f), parent: Make("Subtitles", V(0, 0.9f, -1.85f)))
			.AddComponent<UnityEngine.UI.Text>();
		Add<Subtitles>(made["Subtitles"]);
		GameObject card = Make("BusinessCard", V(-0.7f, 1, -2.3f), "inspectable", collider: true, size: 0.1f);
		card.AddComponent<Renderer>();
		Inspect inspect = Add<Inspect>(card);
		inspect.icon = Icon("inspectIcon");
		// fpsBusinessCard was made a few lines above; if that order changes, the indexer throws
		// KeyNotFoundException.
		inspect.FPS_Object = made["fpsBusinessCard"];

		Floors(lift, player);
		Link(lift);
	}

	// A gaze icon, hidden until its script shows it.
	static GameObject Icon(string name)
	{
		// Every icon shares the same spot in front of the head and is told apart by its name only.
		GameObject icon = Make(name, V(0, 1.1f, -1.85f), active: false);
		icon.AddComponent<Renderer>();
		return icon;
	}

	// A floor: inactive, with its LightController and one light.
	static GameObject Floor(string name)
	{
		// The room starts inactive, so each light, pick-up and script made under it stays hidden
		// and gets no Start or Update until the room is switched on.
		GameObject room = Make(name, V(0, 0, 0), active: false);
		GameObject light = Make(name + " Light", V(0, 2.5f, 3), parent: room);
		light.AddComponent<Light>();
		Add<LightController>(room).roomLights = new[] { light };
		return room;
	}

	// Something the lift's gaze picks up, with the icon that PickUpObject shows.
	static GameObject PickUp(string name, Vector3 position, string tag, GameObject room)
	{
		GameObject go = Make(name, position, tag, room, true);
		// The icon is named after the object, so ToyBox gives ToyBoxIcon.
		Add<PickUpObject>(go).icon = Icon(name + "Icon");
		return go;
	}

	static void Floors(Lift_Control lift, GameObject player)
	{
		lift.room1 = Floor("21_Room");

		GameObject room2 = lift.room2 = Floor("22_Room");
		GameObject toyBox = PickUp("ToyBox", V(-1, 0.3f, 3), "toyBox", room2);
		Sound(toyBox);
		Add<ToyBox>(toyBox);
		// made keeps only the last object of each name, so this trigger is replaced there by room
		// 3's trigger. The same holds for patient, Child_Playing, screenCover and the other names
		// that each Ending repeats, where the 28_RoomDirt ones win.
		Make("trigger", V(1, 1.5f, 4), "trigger", room2, true);
		PickUp("matchBox", V(0, 0.8f, 2), "matchBox", room2);

		GameObject room3 = lift.room3 = Floor("23_Corridor");
		Make("blood", V(0, -0.5f, 3), "blood", room3);
		Make("trigger", V(-1, 1.5f, 4), "trigger", room3, true);
		Make("ManShadowLight", V(0, 2, 6), parent: room3).AddComponent<Light>();
		Make("ReadNews01", V(1, 1, 2), "readable", room3, true);
		Make("ReadNews02", V(-1, 1, 2), "readable", room3, true);

		GameObject room4 = lift.room4 = Floor("24_Apartment");
		PickUp("documents", V(0.5f, 0.8f, 2), "documents", room4);

		GameObject room5 = lift.room5 = Floor("25_Corridor");
		room5.AddComponent<Animator>();
		GameObject man = Make("Man_Null", V(0, 0, 26), parent: room5);
		Sound(man);
		ManAnimation manAnimation = Add<ManAnimation>(man);
		manAnimation.light01 = Make("light01", V(0, 2.5f, 20), parent: room5);
		manAnimation.light02 = Make("light02", V(0, 2.5f, 8), parent: room5);
		manAnimation.light03 = Make("light03", V(-1, 2.5f, 1), parent: room5);
		Make("suite", V(-1.5f, 0, 1), parent: room5).AddComponent<Animator>();
		Make("ReadNews03", V(1, 1, 2), "readable", room5, true);

		GameObject room6 = lift.room6 = Floor("26_CCTV");
		Make("TV", V(-1, 1.2f, 3), "tv", room6, true);
		Make("CCTV", V(1, 1.2f, 3), "cctv", room6, true);
		Sound(Make("BangingBox", V(0, 0.3f, 4), "bangingBox", room6, true));
		Make("CCTVScreenImage", V(1, 1.6f, 3.2f), parent: room6).AddComponent<Renderer>();
		Make("monitor", V(-1, 1.6f, 3.2f), "monitor01", room6).AddComponent<Renderer>();
		// The positional arguments mean collider true and active false, so it stays hidden even
		// after room 6 is switched on.
		Sound(Make("neverSleep", V(0.6f, 0.3f, 1.5f), "neverSleep", room6, true, false));
		Make("toyBlockStart", V(-0.5f, 0, 2), parent: room6);
		Make("toyBlockFinish", V(-0.5f, 0, 2.5f), parent: room6, active: false);
		// Link runs here, so only objects made up to this point can fill RoomSix's empty
		// GameObject fields; room 7 and the endings don't exist yet.
		Link(Add<RoomSix>(room6));

		GameObject room7 = lift.room7 = Floor("27_HospitalRoom");
		GameObject ghost = Make("GhostVictim", V(-3, 0.69f, 16.91f), "woman", room7, true);
		ghost.AddComponent<Renderer>();
		Sound(ghost);
		Make("Cart", V(0, 0.5f, 9), parent: room7);
		Sound(Make("CartAudio", V(0, 0.5f, 9), parent: room7));
		Sound(Make("Hospital Door SFX", V(0, 1, 7), parent: room7));
		GameObject corridorLight = Make("Light Hospital Corridor", V(0, 2.5f, 5), parent: room7);
		corridorLight.AddComponent<Light>();
		Add<FlickerFast>(corridorLight);
		PickUp("HospitalWalk", V(0, 0.1f, 5), "walkable", room7);
		PickUp("HospitalWalk2", V(0.8f, 0.1f, 10), "walkable", room7);
		PickUp("key", V(1, 1, 14.5f), "key", room7);
		RoomSeven roomSeven = Add<RoomSeven>(room7);
		roomSeven.fpsMatch = made["FPS_Match"];
		roomSeven.patient = Patient(room7, V(-0.5f, 0, 6));

		lift.room8a = Ending("room8a", "SFX_Room1", player);
		GameObject room8b = lift.room8b = Ending("28_RoomDirt", "SFX_Room8b", player);
		Make("dust", V(0, 0.2f, -2), "dustLift", room8b);
		Make("dust remove", V(0, 0.2f, 1), "remove", room8b);
	}

	static GameObject Patient(GameObject room, Vector3 position)
	{
		GameObject patient = Make("patient", position, "woman", room, true, false);
		patient.AddComponent<Animator>();
		Add<PatientControl>(patient);
		return patient;
	}

	// An ending floor: Ep2Ending with what it uses, and the child playing.
	static GameObject Ending(string name, string sfxRoom, GameObject player)
	{
		GameObject room = Floor(name);
		Make("Child_Playing", V(0, 0, 4), parent: room).AddComponent<Animator>();
		Sound(Make(sfxRoom, V(0, 1, 3), parent: room));
		Ep2Ending ending = Add<Ep2Ending>(room);
		ending.screenCover = Make("screenCover", V(0, 1.2f, 0.1f), parent: room);
		ending.badEnding = Make("badEnding", V(0, 0, 0), parent: room, active: false);
		GameObject badLight = ending.badLight = Make("badLight", V(0, 2.4f, -2), parent: room);
		badLight.AddComponent<Light>();
		Add<FlickerFast>(badLight);
		ending.shaft = Make("shaft", V(0, -2, 0.5f), parent: room);
		ending.victimLift = Make("victimLift", V(0, 1, 0.5f), parent: room);
		ending.victimLift.AddComponent<Renderer>();
		ending.patient = Patient(room, V(0.6f, 1.08f, -2.6f));
		// GameGui comes from EpisodeTwo's earlier Make, which is why Floors is called after it.
		ending.gameGui = made["GameGui"];
		return room;
	}
}
