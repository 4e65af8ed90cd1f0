/*
 * Checks what the player's presses do through the head's aim. Play's AimAt puts the player so the
 * head's ray meets a chosen point on a face; then Q places the selected item, R removes, and E
 * picks. Results are read back from block kinds, objects under Container, rails, sounds and saved
 * files. Aim points are a block's whole position plus 0.5 along the axis of the face hit, so x
 * 40.5 seen from yaw -90 meets the +x face of block 40.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Aiming, placing, removing, picking, turning, placed objects and rails.</summary>
public class PlayerTests : Play
{
	[Fact]
	public void TheHighlightSitsOnTheAimedBlockAndSnapsOnStairs()
	{
		Ready();
		int y = AimDown(40, -8);
		Assert.Equal(new Vector3(40, y, -8), Highlight.position);

		InventoryMenu.SelectedBlockString = "StairsWood";
		// The stair goes on top of the aimed block, at y + 1.
		AimAt(new Vector3(40, y + 0.5f, -8), 90, 45);
		Press(KeyCode.Q);
		// The ray now meets the stair at 40.2, -8.3, off its centre, yet the highlight snaps to
		// the stair's cell at 40, y + 1, -8.
		AimAt(new Vector3(40.2f, y + 1.5f, -8.3f), 0, 90);
		Assert.Equal(new Vector3(40, y + 1, -8), Highlight.position);
	}

	[Fact]
	public void PlacingPutsTheSelectedBlockInFrontOfTheFaceAndOpensDoors()
	{
		Ready();
		int y = AimDown(40, -8);
		Press(KeyCode.Q);
		Host.Frame();
		// Grass is selected at the start and goes one above the aimed top face.
		Assert.Equal("BlockGrass", BlockAt(40, y + 1, -8));
		Assert.StartsWith("GrassSounds", sounds[sounds.Count - 1]);

		InventoryMenu.SelectedBlockString = "Ladder";
		// The ray meets the +x face of the new grass block head-on, and the ladder sits 0.05 out
		// from that face, at 40.55.
		AimAt(new Vector3(40.5f, y + 1, -8), -90, 0);
		Press(KeyCode.Q);
		Assert.Equal(new Vector3(40.55f, y + 1, -8), Placed("Ladder").position);

		InventoryMenu.SelectedBlockString = "Door";
		AimAt(new Vector3(42, y + 0.5f, -6), 90, 45);
		Press(KeyCode.Q);
		Transform door = Placed("Door");
		Assert.Equal(new Vector3(42, y + 1.5f, -6), door.position);
		// 0.7071068 is sin 45°, the y part of a quaternion turned 90° about y, the same yaw the
		// door was aimed with.
		Assert.Equal(0.7071068f, door.rotation.y);

		// Aimed at the door itself, Q opens it instead of placing.
		AimAt(new Vector3(42, y + 1.5f, -6.1f), 0, 0);
		Press(KeyCode.Q);
		Host.Frame();
		Assert.True(door.GetComponent<doorscript>().open);
		Assert.Equal("DoorSounds1", sounds[sounds.Count - 1]);
	}

	[Fact]
	public void TurnedLaddersAndDoorsAreHitWhereTheyStand()
	{
		Ready();
		int y = Ground(40, -8);
		World.SetBlock(43, y + 1, -6, new BlockCobbleStone());
		InventoryMenu.SelectedBlockString = "Ladder";
		// From yaw 0 the ray meets the -z face of the cobblestone at -6.5, so the ladder goes on
		// that face.
		AimAt(new Vector3(43, y + 1, -6.5f), 0, 0);
		Press(KeyCode.Q);
		// This point is 0.3 off the ladder's centre in x. R must take the ladder and leave the
		// cobblestone behind it.
		AimAt(new Vector3(43.3f, y + 1, -6.6f), 0, 0);
		Press(KeyCode.R);
		Assert.Null(Placed("Ladder"));
		Assert.Equal("BlockCobbleStone", BlockAt(43, y + 1, -6));

		InventoryMenu.SelectedBlockString = "Door";
		AimAt(new Vector3(40, y + 0.5f, -6), 0, 45);
		Press(KeyCode.Q);
		doorscript door = Placed("Door").GetComponent<doorscript>();
		AimAt(new Vector3(40, y + 2, -6.1f), 0, 0);
		Press(KeyCode.Q);
		Assert.True(door.open);
		// From the side (yaw 90), at a point off the door's centre, Q closes the door again.
		AimAt(new Vector3(39.9f, y + 2, -6.4f), 90, 0);
		Press(KeyCode.Q);
		Assert.False(door.open);
	}

	[Fact]
	public void CreativeRemovingMakesTheAimedBlockAir()
	{
		Ready();
		int y = AimDown(40, -8);
		Press(KeyCode.R);

		Assert.Equal("BlockAir", BlockAt(40, y, -8));
		Assert.StartsWith("GravelSounds", sounds[sounds.Count - 1]);
	}

	[Theory]
	[InlineData("BlockGrass", "BlockAir")]
	[InlineData("Block", "BlockAir")]
	[InlineData("BlockGlass", "BlockAir")]
	[InlineData("BlockGravel", "BlockAir")]
	[InlineData("BlockLeaves", "BlockAir")]
	[InlineData("BlockOakPlank", "BlockAir")]
	[InlineData("BlockSand", "BlockAir")]
	[InlineData("BlockStoneCoal", "BlockAir")]
	[InlineData("BlockStoneSilver", "BlockAir")]
	[InlineData("BlockStoneGold", "BlockAir")]
	[InlineData("BlockStoneSlab", "BlockAir")]
	[InlineData("BlockWood", "BlockAir")]
	[InlineData("BlockBrickStone", "BlockBrickStone")]
	public void SurvivalBreaksEachKindThatHasABreakTime(string kind, string after)
	{
		Ready();
		GameSettings.Survival = true;
		// Builds the block from its type name one above the flat ground at height 5, so AimDown
		// finds it as the top of the column.
		World.SetBlock(40, 6, -8, (Block)System.Activator.CreateInstance(typeof(Block).Assembly.GetType(kind)));
		AimDown(40, -8);
		Press(KeyCode.R, 55);

		Assert.Equal(after, BlockAt(40, 6, -8));
	}

	[Fact]
	public void SurvivalBreakingStartsAgainOnEachBlockAndLeavesNoAnimationBehind()
	{
		Ready();
		GameSettings.Survival = true;
		World.SetBlock(40, 6, -8, new BlockStoneCoal());
		World.SetBlock(42, 6, -8, new BlockStoneCoal());
		// R stays held while the aim moves, so only the change of target ends the work on the
		// first block. Neither block breaks in 30 frames each.
		Host.held.Add(KeyCode.R);
		AimDown(40, -8);
		Host.Frames(30);
		AimDown(42, -8);
		Host.Frames(30);
		Host.held.Remove(KeyCode.R);

		Assert.Equal("BlockStoneCoal", BlockAt(40, 6, -8));
		Assert.Equal("BlockStoneCoal", BlockAt(42, 6, -8));
		Assert.Null(GameObject.Find("DestroyAnim(Clone)"));
	}

	[Fact]
	public void PlacedObjectsAreRemovedWhole()
	{
		Ready();
		int y = AimDown(40, -8);
		InventoryMenu.SelectedBlockString = "Torch";
		Press(KeyCode.Q);
		InventoryMenu.SelectedBlockString = "StairsStone";
		AimAt(new Vector3(42, y + 0.5f, -6), 90, 45);
		Press(KeyCode.Q);

		// A point 0.1 above the top face, inside the torch placed there.
		AimAt(new Vector3(40, y + 1.1f, -8), 0, 90);
		Press(KeyCode.R);
		// A point on the stair placed at 42, y + 1, -6, off its centre.
		AimAt(new Vector3(42.2f, y + 1.5f, -6.2f), 0, 90);
		Press(KeyCode.R);

		Assert.Null(Placed("Torch"));
		Assert.Null(Placed("StairsStone"));
		// The ground under the torch is untouched, so R took only the torch.
		Assert.Equal("BlockGrass", BlockAt(40, y, -8));
	}

	[Fact]
	public void PickingTheAimedBlockSelectsItsKindAndAnObjectsSlot()
	{
		Ready();
		World.SetBlock(40, 6, -8, new BlockSand());
		AimDown(40, -8);
		Press(KeyCode.E);
		Assert.Equal("BlockSand", InventoryMenu.SelectedBlockString);

		InventoryMenu.SelectedBlockString = "StairsBrick";
		// Flat ground tops out at 5, so the stair goes on at 42, 6, -6, and the pick below aims at
		// its top.
		AimAt(new Vector3(42, 5.5f, -6), 90, 45);
		Press(KeyCode.Q);
		InventoryMenu.SelectedBlockString = "BlockGrass";
		AimAt(new Vector3(42.2f, 6.5f, -6.2f), 0, 90);
		Press(KeyCode.E);
		Assert.Equal("StairsBrick", InventoryMenu.SelectedBlockString);
		// Picking a placed object also moves the inventory to that object's slot, here 16.
		Assert.Equal(16, InventoryMenu.currentSlot);
	}

	[Fact]
	public void ThePlayerTurnsInChairModeAndComesBackFromAFall()
	{
		Ready();
		// Outside chair mode the arrow key does not turn the player, and forward keeps no x part.
		Press(KeyCode.RightArrow);
		Assert.Equal(0, Player.forward.x);
		Widget<UnityEngine.UI.Toggle>("ChairMode").isOn = true;
		Host.Frame();
		Press(KeyCode.RightArrow);
		Assert.True(Player.forward.x > 0.05f);

		// Far below the world, the player is put back at height 100 with x and z kept.
		Player.position = new Vector3(40, -420, -8);
		Host.Frame();
		Assert.Equal(new Vector3(40, 100, -8), Player.position);
	}

	[Fact]
	public void PlacedObjectsComeBackAfterARestart()
	{
		Ready();
		int y = AimDown(40, -8);
		InventoryMenu.SelectedBlockString = "Torch";
		Press(KeyCode.Q);
		World.SetBlock(43, y + 1, -6, new BlockCobbleStone());
		InventoryMenu.SelectedBlockString = "StairsWood";
		// From yaw -90 the ray meets the +x face of the cobblestone at 43.5, so the stair lands in
		// the next cell, 44.
		AimAt(new Vector3(43.5f, y + 1, -6), -90, 0);
		Press(KeyCode.Q);
		InventoryMenu.SelectedBlockString = "Ladder";
		AimAt(new Vector3(43, y + 1, -6.5f), 0, 0);
		Press(KeyCode.Q);
		InventoryMenu.SelectedBlockString = "Door";
		AimAt(new Vector3(38, y + 0.5f, -8), 0, 45);
		Press(KeyCode.Q);
		Host.Frame();
		// One frame after the last placement, the placed objects are in other.dat under the
		// world's save folder.
		Assert.True(File.Exists(Path.Combine(saves, "FlatWorldData", "Standard", "Other", "other.dat")));

		// Restart quits and resets the game's statics on the same save folder, and Begin then
		// builds the world again from it.
		Restart();
		Begin();

		Assert.Equal(new Vector3(40, y + 0.8f, -8), Placed("Torch").position);
		Assert.Equal(new Vector3(43, y + 1, -6.55f), Placed("Ladder").position);
		Assert.True(Placed("Ladder").forward == Vector3.right);
		Assert.Equal(new Vector3(38, y + 1.5f, -8), Placed("Door").position);
		Transform stairs = Placed("StairsWood");
		Assert.Equal(new Vector3(44, y + 1, -6), stairs.position);
		// sin 45° again: the stair keeps the quarter turn about y it was placed with.
		Assert.Equal(0.7071068f, stairs.rotation.y);
	}

	[Fact]
	public void ARailBetweenTwoOthersStraightensAndOneAtACornerBends()
	{
		Ready();
		InventoryMenu.SelectedBlockString = "StraightTrack";
		// Each rail is placed from above, one at a time. 37, -8 goes between 36 and 38. 42, -8
		// gets neighbours at 43, -8 and 42, -7, forming an L. 37, -12 goes last, with neighbours
		// at 36, 38 and 37, -13.
		foreach (int[] cell in new[] { new[] { 36, -8 }, new[] { 38, -8 }, new[] { 37, -8 }, new[] { 42, -8 }, new[] { 43, -8 }, new[] { 42, -7 },
			new[] { 37, -13 }, new[] { 36, -12 }, new[] { 38, -12 }, new[] { 37, -12 } })
		{
			AimDown(cell[0], cell[1]);
			Press(KeyCode.Q);
		}
		// 30 frames for the rails to settle before they are read.
		Host.Frames(30);

		RailSnapper middle = null, corner = null;
		int atThreeNeighbours = 0;
		foreach (Transform rail in GameObject.FindWithTag("RailContainer").transform)
		{
			if (rail.position.x == 37 && rail.position.z == -8) middle = rail.GetComponent<RailSnapper>();
			if (rail.position.x == 42 && rail.position.z == -8) corner = rail.GetComponent<RailSnapper>();
			if (rail.position.x == 37 && rail.position.z == -12) atThreeNeighbours++;
		}
		Assert.True(middle.PlacedCorrect);
		// A rotation.y of magnitude 1, to three places, is a half turn about y.
		Assert.Equal(1, System.Math.Abs(middle.transform.rotation.y), 3);
		Assert.Equal("Bend(Clone)", corner.name);
		Assert.True(corner.isCorner);
		// Exactly one rail stands at 37, -12, so the cell with three neighbours holds no second
		// rail.
		Assert.Equal(1, atThreeNeighbours);
	}
}
