/*
 * Builds the two scenes that Host loads by name, Menu for the world choice and Scene for the game,
 * putting each object under the name, tag, parent and components that the scripts and Program look
 * for. Each builder first clears Buttons, then registers every gaze button of its scene there as a
 * pair of actions, which Program's @name token runs around the frames it steps. Helpers create
 * each widget, label and prefab as a new object, parent it and set its local position, while the
 * public fields of PlayerScript, InventoryMenu and FakeArm are filled by reflection from their
 * types and names. Sprites are cached by name for the whole run; clips and prefabs are made afresh
 * on each build.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes as the Unity editor would hold them: the objects the scripts look up
/// or are handed, named and tagged as the scripts test them, with blank placeholder art.
/// </summary>
public static class Scenes
{
	/// <summary>The buttons of the current scene by object name: what a gaze press does as it starts and as it ends.</summary>
	public static readonly Dictionary<string, Action[]> Buttons = new Dictionary<string, Action[]>();

	/// <summary>
	/// Never cleared, so loading a scene again hands out the same Sprite objects as before.
	/// </summary>
	static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

	public static void Register()
	{
		// The name "Scene" is what SceneManager reports for the game, and so what Program prints
		// as the scene.
		Host.RegisterScene("Menu", Menu);
		Host.RegisterScene("Scene", Game);
	}

	/// <summary>The world choice: one buttonscript serving the Normal world, Flat world and Multiplayer buttons.</summary>
	public static void Menu()
	{
		// Without this, the previous scene's buttons would stay pressable by @name after a scene
		// change.
		Buttons.Clear();
		GameObject menu = new GameObject("WorldMenu");
		buttonscript choice = menu.AddComponent<buttonscript>();
		choice.Circle = Child("Circle", menu).AddComponent<Image>();
		choice.control = new GameObject("ImmersvControl").AddComponent<ImmersvControl>();
		// Each world button gets a start and an end action, so Program runs the down action before
		// the frames and the up action after them.
		Label("NormalWorld", menu, "Normal World", choice.NormalWorldDown, choice.NormalWorldUp);
		Label("FlatWorld", menu, "Flat World", choice.FlatWorldDown, choice.FlatWorldUp);
		Label("Multiplayer", menu, "Multiplayer", choice.MultiPlayerDown, choice.MultiPlayerUp);
	}

	/// <summary>The world: settings menu, player, containers, starting platform, controls, inventory, debug text and sun.</summary>
	public static void Game()
	{
		Buttons.Clear();
		GameObject settingsObject = new GameObject("GameSettings");
		GameSettings settings = settingsObject.AddComponent<GameSettings>();
		// Each panel is a child of Menu, so a Path in Program's report reads like
		// GameSettings/Menu/GameSettingsPanel/FOV.
		GameObject menu = settings.Menu = Child("Menu", settingsObject);
		GameObject game = settings.gameSettings = Child("GameSettingsPanel", menu);
		GameObject controls = settings.ControlsSettings = Child("ControlsSettingsPanel", menu);
		GameObject graphics = settings.GraphicsSettings = Child("GraphicsSettingsPanel", menu);
		settings.EventSystem = new GameObject("EventSystem");
		settings.EventSystem.AddComponent<BasicLookInputModule>();
		settings.MasterVolumeSlider = Slider("MasterVolume", game, 1);
		settings.SFXVolumeSlider = Slider("SFXVolume", game, 1);
		settings.MusicVolumeSlider = Slider("MusicVolume", game, 1);
		settings.FOVSlider = Slider("FOV", game, 90);
		settings.FOVValue = Label("FOVValue", game, "");
		settings.RenderDistanceSlider = Slider("RenderDistance", graphics, 2);
		settings.xAxisToggle = Toggle("xAxis", game, true);
		settings.yAxisToggle = Toggle("yAxis", game, true);
		settings.AlwayseDayToggle = Toggle("AlwaysDay", game, false);
		settings.ShowCrosshairToggle = Toggle("ShowCrosshair", game, true);
		settings.ShowArmToggle = Toggle("ShowArm", game, true);
		settings.ChairModeToggle = Toggle("ChairMode", game, false);
		// These buttons carry only a click, which Program runs before the frames of its step.
		settings.GameSettingsButton = Button("GameSettingsButton", menu, settings.GameMenu);
		settings.ControlsSettingsButton = Button("ControlsSettingsButton", menu, settings.ControlsMenu);
		settings.GraphicsSettingsButton = Button("GraphicsSettingsButton", menu, settings.GraphicsMenu);
		settings.min = Button("Minimum", graphics, settings.Minimum);
		settings.low = Button("Low", graphics, settings.Low);
		settings.medium = Button("Medium", graphics, settings.Medium);
		settings.high = Button("High", graphics, settings.High);
		settings.veryHigh = Button("VeryHigh", graphics, settings.VeryHigh);
		Button("Back", menu, settings.Back);
		Button("Reload", menu, settings.Reload);
		Button("ClearAll", menu, settings.ClearAll);
		settings.RenderDistance = 2;
		settings.DayNightSpeed = 0.001f;
		settings.minDistanceToBuild = 1;

		// The player stands on the starting platform over the chunk column at x -32, z 32, where the ground
		// lies a few blocks below in both worlds (normal about y 8, flat y 5), so the first re-centre
		// moves the load area there and builds new chunks.
		GameObject player = Child("Player", null, new Vector3(-30, 11.5f, 40));
		player.AddComponent<AudioSource>();
		PlayerScript playerScript = player.AddComponent<PlayerScript>();
		// LoadChunks.Start takes its PlayerScript with GetComponent, so both components must sit
		// on this one object.
		player.AddComponent<LoadChunks>();
		// Program.Look finds this object by the name Head, so turning the view fails if it is
		// renamed.
		GameObject head = Child("Head", player, new Vector3(0, 0.7f, 0));
		head.AddComponent<AudioSource>();
		GameObject eyes = Child("Camera", head);
		// Camera.main finds the camera by this tag.
		eyes.tag = "MainCamera";
		eyes.AddComponent<Camera>();
		playerScript.Head = head.transform;
		playerScript.Cursor = Child("Cursor", head).transform;
		// Program's report reads this MeshRenderer's enabled flag for the crosshair, so the Cursor
		// must have one.
		playerScript.Cursor.gameObject.AddComponent<MeshRenderer>();
		playerScript.lookAt = Child("lookAt", head, new Vector3(0, 0, 2)).transform;
		playerScript.Body = Child("Body", player).transform;
		playerScript.FakeArm = Hand(head).transform;
		playerScript.RotateSpeed = 5;
		// BackgroundMusic gets three clips of 20, 30 and 25 seconds; every other AudioClip[] field
		// gets two clips of half a second, named after the field plus an index, such as Field0 and
		// Field1.
		foreach (FieldInfo f in typeof(PlayerScript).GetFields())
			if (f.FieldType == typeof(AudioClip[]))
				f.SetValue(playerScript, f.Name == "BackgroundMusic" ? Clips(f.Name, 20, 30, 25) : Clips(f.Name, 0.5f, 0.5f));

		new GameObject("World").tag = "World";
		// Program lists each child of an object named Container or RailContainer as a placed
		// object, by path, position and yaw.
		GameObject container = new GameObject("Container");
		SaveLoad saveLoad = container.AddComponent<SaveLoad>();
		playerScript.Container = container.transform;
		new GameObject("RailContainer").tag = "RailContainer";

		// A zero box adds no BoxCollider, so rays hit a chunk only through the MeshCollider that
		// Chunk fills with its mesh; Chunk also looks up the MeshFilter.
		playerScript.ChunkPrefab = Prefab("Chunk", "Untagged", Vector3.zero, typeof(Chunk), typeof(MeshFilter), typeof(MeshRenderer), typeof(MeshCollider));
		// Without a box these two have no collider and rays pass through them; Program reports a
		// clone named SelectedBlock(Clone) as the highlight.
		playerScript.SelectedBlock = Prefab("SelectedBlock", "Untagged", Vector3.zero, typeof(MeshRenderer));
		playerScript.DestroyAnim = Prefab("DestroyAnim", "Untagged", Vector3.zero, typeof(MeshRenderer));
		playerScript.TorchPrefab = saveLoad.Torch = Prefab("TorchPrefab", "Torch", new Vector3(0.2f, 0.6f, 0.2f));
		playerScript.DoorPrefab = saveLoad.Door = Prefab("Door", "Door", new Vector3(1, 2, 0.2f), typeof(doorscript));
		doorscript door = saveLoad.Door.GetComponent<doorscript>();
		// Both door references point at the prefab's own object.
		door.DoorPivot = door.ParentToDestroy = saveLoad.Door;
		playerScript.LadderPrefab = saveLoad.Ladder = Prefab("Ladder", "Ladder", new Vector3(0.1f, 1, 1));
		playerScript.StairsWood = saveLoad.StairsWood = Prefab("StairsWood", "StairsWood", Vector3.one);
		playerScript.StairsStone = saveLoad.StairsStone = Prefab("StairsStone", "StairsStone", Vector3.one);
		playerScript.StairsStoneSlab = saveLoad.StairsStoneSlab = Prefab("StairsStoneSlab", "StairsStoneSlab", Vector3.one);
		playerScript.StairsBrick = saveLoad.StairsBrick = Prefab("StairsBrick", "StairsBrick", Vector3.one);
		Transform bend = Prefab("Bend", "Rails", new Vector3(1, 0.1f, 1), typeof(RailSnapper));
		playerScript.TrackStraigtPrefab = Prefab("StraightTrack", "Rails", new Vector3(1, 0.1f, 1), typeof(RailSnapper));
		// The bend and the straight piece each know both rail prefabs, and each checks again after
		// half a second.
		foreach (Transform rail in new[] { bend, playerScript.TrackStraigtPrefab })
		{
			RailSnapper snapper = rail.GetComponent<RailSnapper>();
			snapper.Straight = playerScript.TrackStraigtPrefab;
			snapper.Bend = bend;
			snapper.TimeToCheck = 0.5f;
		}

		GameObject platform = Child("StartingPlatform", null, new Vector3(-30, 10, 40));
		PressButtonTextHolder holder = platform.AddComponent<PressButtonTextHolder>();
		holder.front = Label("Front", platform, "");
		// This Back label shares its name with the settings Back button, but with no actions it
		// adds nothing to Buttons, so @Back still presses the settings button.
		holder.back = Label("Back", platform, "");
		holder.left = Label("Left", platform, "");
		holder.right = Label("Right", platform, "");

		SetControls setControls = new GameObject("SetControls").AddComponent<SetControls>();
		setControls.Platform = platform;
		setControls.timeBetweenInput = 0.5f;
		// These labels register only a start action; Program skips the null end action.
		setControls.JumpButton = Label("Jump", controls, "Not Set", setControls.SetJumpButton);
		setControls.PlaceButton = Label("Place", controls, "Not Set", setControls.SetPlaceButton);
		setControls.RemoveButton = Label("Remove", controls, "Not Set", setControls.SetDestroyButton);
		setControls.InventoryButton = Label("Inventory", controls, "Not Set", setControls.SetInventoryButton);
		setControls.FlyUpButton = Label("FlyUp", controls, "Not Set", setControls.SetFlyUpButton);
		setControls.FlyDownButton = Label("FlyDown", controls, "Not Set", setControls.SetFlyDownButton);
		setControls.PauseButton = Label("Pause", controls, "Not Set", setControls.SetPauseButton);
		setControls.NextItemButton = Label("NextItem", controls, "Not Set", setControls.SetNextItemButon);
		setControls.PreviousItemButton = Label("PreviousItem", controls, "Not Set", setControls.SetPreviousItemButton);
		setControls.AxisPos = Label("AxisPos", controls, "Not Set", setControls.SetAxisPos);
		setControls.AxisNeg = Label("AxisNeg", controls, "Not Set", setControls.SetAxisNeg);
		Button("ResetInput", controls, setControls.ResetInput);

		GameObject inventory = new GameObject("InventoryMenu");
		InventoryMenu inventoryMenu = inventory.AddComponent<InventoryMenu>();
		// Art turns each name into its cached sprite, so a name that FakeArm also uses gives both
		// the same Sprite object.
		inventoryMenu.Blocks = Array.ConvertAll(("BlockGrass BlockCobbleStone BlockGlass BlockWood BlockLeaves BlockOakPlank " +
			"BlockBrickStone BlockStoneSlab BlockSand Torch Door Ladder BlockGravel StairsWood StairsStone StairsStoneSlab " +
			"StairsBrick BlockStoneCoal BlockStoneSilver BlockStoneGold BlockBlack BlockWhite BlockRainbow BlockBrown BlockGrey " +
			"BlockDarkBrown BlockGreen BlockLightGreen BlockRed BlockDarkRed BlockLightYellow BlockYellow BlockOrange BlockPink " +
			"BlockPurple BlockBlue BlockLightBlue BlockGrassDirt").Split(' '), Art);
		// Each public Image field gets its own child object named after the field.
		foreach (FieldInfo f in typeof(InventoryMenu).GetFields())
			if (f.FieldType == typeof(Image)) f.SetValue(inventoryMenu, Child(f.Name, inventory).AddComponent<Image>());

		GameObject debugText = new GameObject("DebugText");
		debugText.AddComponent<Text>();
		debugText.AddComponent<debugtet>();

		GameObject sun = new GameObject("Sun");
		// Report measures the sun's forward below level: for Euler(50, -30, 0), forward is
		// (cos50·sin−30, −sin50, cos50·cos−30) and the level direction is (sin−30, 0, cos−30), so
		// the dot is cos50 and atan2(sin50, cos50) gives 50 degrees at start.
		sun.transform.rotation = Quaternion.Euler(50, -30, 0);
		sun.AddComponent<DayNight>();
	}

	/// <summary>The hand: FakeArm with its three faces and the models for doors, ladders, torches and stairs.</summary>
	static GameObject Hand(GameObject head)
	{
		GameObject hand = Child("Hand", head, new Vector3(0.4f, -0.4f, 0.6f));
		FakeArm arm = hand.AddComponent<FakeArm>();
		// FakeArm's fields are filled by type: sprites other than CurrentBlock, a child
		// SpriteRenderer per renderer field, and a child model per GameObject field.
		arm.Offset = 20;
		foreach (FieldInfo f in typeof(FakeArm).GetFields())
		{
			if (f.FieldType == typeof(Sprite) && f.Name != "CurrentBlock") f.SetValue(arm, Art(f.Name));
			if (f.FieldType == typeof(SpriteRenderer)) f.SetValue(arm, Child(f.Name, hand).AddComponent<SpriteRenderer>());
			if (f.FieldType == typeof(GameObject))
			{
				GameObject model = Child(f.Name, hand);
				model.AddComponent<MeshRenderer>();
				// Kept inactive, so Program's report skips these models until the game activates
				// one.
				model.SetActive(false);
				f.SetValue(arm, model);
			}
		}
		return hand;
	}

	static GameObject Child(string name, GameObject parent, Vector3 position = new Vector3())
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// Set after parenting, so the position is relative to the parent, or in world space when
		// there is none.
		go.transform.localPosition = position;
		return go;
	}

	static Text Label(string name, GameObject parent, string text, Action down = null, Action up = null)
	{
		Text label = Child(name, parent).AddComponent<Text>();
		label.text = text;
		// A later label or button with the same name replaces this entry.
		if (down != null) Buttons[name] = new[] { down, up };
		return label;
	}

	static GameObject Button(string name, GameObject parent, Action click)
	{
		GameObject button = Child(name, parent);
		button.AddComponent<Image>();
		Buttons[name] = new Action[] { click, null };
		return button;
	}

	static GameObject Slider(string name, GameObject parent, float value)
	{
		GameObject slider = Child(name, parent);
		slider.AddComponent<Slider>().value = value;
		return slider;
	}

	static GameObject Toggle(string name, GameObject parent, bool isOn)
	{
		GameObject toggle = Child(name, parent);
		toggle.AddComponent<Toggle>().isOn = isOn;
		return toggle;
	}

	/// <summary>A blank placeholder sprite, one per name.</summary>
	static Sprite Art(string name)
	{
		Sprite sprite;
		// The first call for a name creates its sprite; later calls return that same object.
		if (!sprites.TryGetValue(name, out sprite)) sprites[name] = sprite = new Sprite { name = name };
		return sprite;
	}

	/// <summary>Silent clips named after the field they fill, with these lengths in seconds.</summary>
	static AudioClip[] Clips(string field, params float[] lengths)
	{
		AudioClip[] clips = new AudioClip[lengths.Length];
		for (int i = 0; i < clips.Length; i++) clips[i] = new AudioClip { name = field + i, length = lengths[i] };
		return clips;
	}

	/// <summary>A prefab with these components; rays hit it where it has a box of the given size.</summary>
	static Transform Prefab(string name, string tag, Vector3 box, params Type[] components)
	{
		GameObject prefab = Host.MakePrefab(new GameObject(name));
		prefab.tag = tag;
		// A zero box means no BoxCollider, so rays can hit the prefab only through colliders it
		// gets from its components.
		if (box != Vector3.zero) prefab.AddComponent<BoxCollider>().size = box;
		foreach (Type type in components) prefab.AddComponent(type);
		return prefab.transform;
	}
}
