/*
 * Drives the game through key presses, gaze clicks and widget values, then checks what the menus,
 * inventory, hand, settings, sound, sun and debug text show. Each test starts from Play's Begin or
 * Ready, which choose the flat world; Ready also binds Space, Q, R and E. Time passes only through
 * Host.Frame and Host.Frames, so the game sees a change to a widget or a static only on a later
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Controls, inventory, hand, settings menu, sound, day and night, and the debug text.</summary>
public class MenuTests : Play
{
	/// <summary>
	/// The text on the front of the starting platform that carries the binding prompts. Once the
	/// platform is gone, GameObject.Find on it gives nothing, so the first test keeps its own
	/// reference in prompt before the world is built.
	/// </summary>
	static Text Prompt { get { return GameObject.Find("StartingPlatform").GetComponent<PressButtonTextHolder>().front; } }
	static Image Slot(string name) { return GameObject.Find(name).GetComponent<Image>(); }

	[Fact]
	public void ThePlatformPromptsBindEachPressedKeyThenDropsAwayWhenTheWorldIsBuilt()
	{
		Begin();
		Host.Frames(16);
		Text prompt = Prompt;
		Assert.Equal("Choose a button to Jump\nand hold to fly!", prompt.text);
		// One frame with Space held binds it to Jump, and the Jump widget then names the key.
		Press(KeyCode.Space);
		Assert.Equal("Space", Widget<Text>("Jump").text);
		Host.Frames(16);
		Assert.Equal("Choose a button to place blocks with", prompt.text);
		// Q, R and E answer the next three prompts, each followed by 16 frames, the same wait that
		// moved the prompt on after Jump.
		foreach (KeyCode key in new[] { KeyCode.Q, KeyCode.R, KeyCode.E })
		{
			Press(key);
			Host.Frames(16);
		}
		Host.Frames(120);

		Assert.StartsWith("Generating World\n104 %", prompt.text);
		Assert.False(prompt.enabled);
		// By now the platform has been removed, so finding it by name gives nothing.
		Assert.False(GameObject.Find("StartingPlatform"));
		Assert.True(SetControls.ButtonsSet);
		// Q was bound to Place above, so holding it reads as the Place button without running a
		// frame.
		Host.held.Add(KeyCode.Q);
		Assert.True(CustomInput.GetButton("Place"));
	}

	[Fact]
	public void TheInventoryOpensOnAHoldStepsAndClosesAndReopensOnTheBlockInUse()
	{
		Ready();
		// A pitch of -80 tilts the head up, off the ground, so holding E for 31 frames counts as
		// the inventory hold. When E is aimed at a block, it picks that block instead, as the
		// picking test shows.
		GameObject.Find("Head").transform.localRotation = Quaternion.Euler(-80, 0, 0);
		Press(KeyCode.E, 31);
		Assert.True(InventoryMenu.InventoryOpen);
		Assert.True(Slot("RightMid").enabled);

		Press(KeyCode.D);
		Host.Frame();
		// D moves the selection one slot right, which lands on cobblestone.
		Assert.Equal("BlockCobbleStone", InventoryMenu.SelectedBlockString);
		Press(KeyCode.Space);
		Assert.False(InventoryMenu.InventoryOpen);

		// currentSlot is moved away before reopening, yet RightMid still shows the cobblestone
		// chosen above. So reopening follows the block in use and not currentSlot.
		InventoryMenu.currentSlot = 5;
		Press(KeyCode.E, 31);
		Assert.True(InventoryMenu.InventoryOpen);
		Assert.Equal("BlockCobbleStone", Slot("RightMid").sprite.name);
	}

	[Fact]
	public void TheNextAndPreviousItemButtonsStepTheOpenSelectorOneSlot()
	{
		Ready();
		// These clicks and presses come while the selector is closed. Nothing is asserted on them,
		// and currentSlot is set back to 0 before the count below.
		Click("NextItem");
		Press(KeyCode.N);
		Click("PreviousItem");
		Press(KeyCode.P);
		InventoryMenu.currentSlot = 0;
		GameObject.Find("Head").transform.localRotation = Quaternion.Euler(-80, 0, 0);
		Press(KeyCode.E, 31);
		Press(KeyCode.N);
		// A frame with N released between the two presses, so the second counts as a new press.
		// Worked: 0 → 1 → 2, then P goes back to 1.
		Host.Frame();
		Press(KeyCode.N);
		Assert.Equal(2, InventoryMenu.currentSlot);
		Press(KeyCode.P);
		Assert.Equal(1, InventoryMenu.currentSlot);
	}

	[Fact]
	public void TheInventoryStopsAtItsFirstAndLastSlots()
	{
		Ready();
		GameObject.Find("Head").transform.localRotation = Quaternion.Euler(-80, 0, 0);
		Press(KeyCode.E, 31);
		// A left step at slot 0 stays at 0, and the image two places to the left is off.
		Press(KeyCode.A);
		Host.Frame();
		Assert.Equal(0, InventoryMenu.currentSlot);
		Assert.False(Slot("LeftLeft").enabled);

		// 37 acts as the last slot here: D leaves it there, grass-dirt stays selected, and the
		// image two places to the right is off.
		InventoryMenu.currentSlot = 37;
		Press(KeyCode.D);
		Host.Frame();
		Assert.Equal(37, InventoryMenu.currentSlot);
		Assert.Equal("BlockGrassDirt", InventoryMenu.SelectedBlockString);
		Assert.False(Slot("RightRight").enabled);
	}

	[Fact]
	public void TheHandShowsTheSelectedBlocksFacesOrItsModel()
	{
		Ready();
		FakeArm arm = GameObject.Find("Hand").GetComponent<FakeArm>();
		// The hand's rotation before any frame. It differs after one frame, so the hand sways on
		// its own.
		Quaternion sway = arm.transform.localRotation;
		InventoryMenu.SelectedBlockString = "BlockBlack";
		Host.Frame();
		Assert.Equal("BlockBlack", arm.top.sprite.name);
		Assert.Equal(1.6f, arm.left.transform.localScale.x);
		Assert.NotEqual(sway.x, arm.transform.localRotation.x);
		InventoryMenu.SelectedBlockString = "BlockLightBlue";
		Host.Frame();
		Assert.Equal("BlockLightBlue", arm.top.sprite.name);
		InventoryMenu.SelectedBlockString = "BlockGrassDirt";
		Host.Frame();
		Assert.Equal("BlockGrassDirt", arm.top.sprite.name);
		InventoryMenu.SelectedBlockString = "BlockLightGreen";
		Host.Frame();
		Assert.Equal("BlockLightGreen", arm.top.sprite.name);

		// A door is shown by its model, with the side faces left empty.
		InventoryMenu.SelectedBlockString = "Door";
		Host.Frame();
		Assert.True(arm.FakeDoor.activeSelf);
		Assert.Null(arm.left.sprite);
	}

	[Fact]
	public void TheSettingsMenuOpensSwitchesTabsAndQualityAndItsButtonsAct()
	{
		Ready();
		// Escape opens the settings menu and switches off the gaze input module while the menu is
		// open.
		Press(KeyCode.Escape);
		GameObject menu = GameObject.Find("Menu");
		Assert.True(GameSettings.SettingsMenuOpen);
		Assert.True(GameObject.Find("GameSettingsPanel"));
		Assert.False(GameObject.Find("EventSystem").GetComponent<BasicLookInputModule>().enabled);
		Host.Frame();
		Press(KeyCode.Escape);
		Assert.False(menu.activeSelf);
		Press(KeyCode.P);

		Click("GraphicsSettingsButton");
		// Graphics tab, then High: the graphics panel replaces the game panel and quality level 3
		// is set. The High button's image is tinted, with red below 1, while Low's red stays at 1.
		Click("High");
		Assert.True(GameObject.Find("GraphicsSettingsPanel"));
		Assert.False(GameObject.Find("GameSettingsPanel"));
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Assert.Equal(0.72156864f, Slot("High").color.r);
		Assert.Equal(1f, Slot("Low").color.r);

		Click("Back");
		Assert.False(menu.activeSelf);
		Click("Reload");
		Host.Frame();
		Assert.Equal(200, Player.position.y);
		Widget<Slider>("FOV").value = 60;
		// ClearAll puts the sliders back to 15 for render distance and 90 for field of view,
		// overriding the 60 set just before.
		Click("ClearAll");
		Assert.Equal(15, Widget<Slider>("RenderDistance").value);
		Assert.Equal(90, Widget<Slider>("FOV").value);
	}

	[Fact]
	public void SlidersAndTogglesReachTheGame()
	{
		Ready();
		Widget<Slider>("FOV").value = 70;
		Widget<Slider>("RenderDistance").value = 3;
		Widget<Toggle>("ShowCrosshair").isOn = false;
		Widget<Toggle>("ShowArm").isOn = false;
		// Two frames let the game read the new widget values.
		Host.Frames(2);

		Assert.Equal(70, Camera.main.fieldOfView);
		Assert.Equal(3, LoadChunks.RenderDistance);
		// Worked: a render distance of 3 gives 3 × 16 / 2 − 1 = 23 for the far clip plane.
		Assert.Equal(3 * 16 / 2f - 1, Camera.main.farClipPlane);
		Assert.False(GameObject.Find("Cursor").GetComponent<MeshRenderer>().enabled);
		// With ShowArm off, the hand can no longer be found by name.
		Assert.False(GameObject.Find("Hand"));
	}

	[Fact]
	public void MenuButtonsRebindActionsToTheNextHeldKeyAndResetUnbindsThem()
	{
		Ready();
		// Clicking an action's button waits for the next held key: F becomes Place, and L becomes
		// the positive side of otherAxis.
		Click("Place");
		Press(KeyCode.F);
		Assert.Equal("F", Widget<Text>("Place").text);
		Click("AxisPos");
		Press(KeyCode.L);
		Host.held.Add(KeyCode.F);
		Host.held.Add(KeyCode.L);
		Assert.True(CustomInput.GetButton("Place"));
		Assert.Equal(1, CustomInput.GetAxis("otherAxis"));
		// One frame with L held turns the player so that forward gains a +x part.
		Host.Frame();
		Assert.True(Player.forward.x > 0.05f);

		// ResetInput unbinds every action, so the still-held F and L no longer count.
		Click("ResetInput");
		Assert.False(CustomInput.GetButton("Place"));
		Assert.Equal("Not Set", Widget<Text>("Place").text);
		Assert.Equal(0, CustomInput.GetAxis("otherAxis"));
	}

	[Fact]
	public void MusicPlaysOnInOrderAtTheSettingsVolumes()
	{
		Begin();
		Widget<Slider>("MusicVolume").value = 0.4f;
		Widget<Slider>("SFXVolume").value = 0.3f;
		// 77 × 30 = 2310 frames, in which the three background tracks play in turn and the first
		// starts again.
		Host.Frames(77 * 30);

		Assert.Equal(new[] { "BackgroundMusic0", "BackgroundMusic1", "BackgroundMusic2", "BackgroundMusic0" }, sounds.FindAll(name => name.StartsWith("Background")));
		// The music volume lands on the head's AudioSource, and the sound-effect volume on the
		// player's.
		Assert.Equal(0.4f, GameObject.Find("Head").GetComponent<AudioSource>().volume);
		Assert.Equal(0.3f, Player.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void TheSunTurnsAtTheDayNightSpeedUnlessItIsAlwaysDay()
	{
		Begin();
		Transform sun = GameObject.Find("Sun").transform;
		Vector3 before = sun.forward;
		Host.Frames(30);
		// For unit vectors, the length of the cross product is the sine of the angle between them.
		// Asin and × 180 / π turn it into degrees, which must equal 0.001 × 360 = 0.36 to three
		// places after 30 frames.
		Assert.Equal(0.001 * 360, System.Math.Asin(Vector3.Cross(before, sun.forward).magnitude) * 180 / System.Math.PI, 3);

		Widget<Toggle>("AlwaysDay").isOn = true;
		// A frame lets the game read the toggle before the sun is sampled again.
		Host.Frame();
		before = sun.forward;
		Host.Frames(30);
		Assert.Equal(0, DayNight.Rate);
		// Exact equality: with AlwaysDay on, the sun does not move at all.
		Assert.True(before == sun.forward);

		Widget<Toggle>("AlwaysDay").isOn = false;
		Host.Frame();
		Assert.Equal(0.001f, DayNight.Rate);
	}

	[Fact]
	public void TheDebugTextShowsTheAdFlagsAndTheDebugLine()
	{
		Begin();
		debugtet.debug = "chunks ready";
		Host.Frame();

		// The two ad flags, both false in a fresh game, come first, each on its own line, then the
		// debug line.
		Assert.Equal("Has Shown Add = False\nReady to show add = False\nchunks ready", GameObject.Find("DebugText").GetComponent<Text>().text);
	}
}
