/*
 * Checks choosing a world, generating it, loading chunks around the player, and saving, through
 * the scenes Play starts. Block kinds are read chunk by chunk, each block's height being its
 * chunk's pos.y plus its index. Saves are checked as files under the test's own folder, before and
 * after Restart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Choosing, generating, following, saving and loading the world.</summary>
public class WorldTests : Play
{
	[Fact]
	public void ChoosingAWorldWithAKeyHeldSetsItsValuesAndLoadsTheScene()
	{
		Host.held.Add(KeyCode.Space);
		// Index 0 of a world button starts the gaze press, and with a key held one frame loads the
		// scene.
		Scenes.Buttons["FlatWorld"][0]();
		Host.Frame();

		Assert.Equal("Scene", SceneManager.GetActiveScene().name);
		Assert.True(GameSettings.FlatWorld);
		Assert.Equal("FlatWorldData", Serialization.saveFolderName);
	}

	[Fact]
	public void OnlyAnUnbrokenHoldOfOneAndAHalfSecondsChoosesAWorld()
	{
		Action[] normal = Scenes.Buttons["NormalWorld"];
		// 30 frames of hold, then index 1 breaks it. The second hold has 30 frames at the first
		// assert and 46 at the second, and only that unbroken run chooses the world.
		normal[0]();
		Host.Frames(30);
		normal[1]();
		normal[0]();
		Host.Frames(30);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);

		Host.Frames(16);
		Assert.Equal("Scene", SceneManager.GetActiveScene().name);
		Assert.Equal("NormalWorldData", Serialization.saveFolderName);
		Assert.Equal(48, GameSettings.stoneMountainHeight);
	}

	[Fact]
	public void ANormalWorldHasHillsTreesAndOresByDepthAndGroundInReachOfTheStart()
	{
		Ready("NormalWorld");

		Assert.Equal(175, World.chunks.Count);
		HashSet<int> grassHeights = new HashSet<int>();
		HashSet<string> underGrass = new HashSet<string>();
		HashSet<string> kinds = new HashSet<string>();
		foreach (Chunk chunk in World.chunks.Values)
			foreach (int x in Range16()) foreach (int y in Range16()) foreach (int z in Range16())
			{
				string kind = chunk.blocks[x, y, z].ToString();
				int height = chunk.pos.y + y;
				kinds.Add(kind);
				if (kind == "BlockGrass") grassHeights.Add(height);
				// y > 0 keeps the block below inside the same chunk, so grass on a chunk's bottom
				// layer is not checked.
				if (kind == "BlockGrass" && y > 0) underGrass.Add(chunk.blocks[x, y - 1, z].ToString());
				if (kind == "BlockStoneCoal") Assert.InRange(height, -14, -5);
				if (kind == "BlockStoneSilver") Assert.InRange(height, -29, -16);
				if (kind == "BlockStoneGold") Assert.True(height < -30);
			}
		Assert.True(grassHeights.Count > 10);
		foreach (string kind in new[] { "BlockWood", "BlockLeaves", "BlockStoneCoal", "BlockStoneSilver", "BlockStoneGold" })
			Assert.Contains(kind, kinds);
		Assert.Contains("BlockGrassDirt", underGrass);
		Assert.DoesNotContain("BlockAir", underGrass);

		// Pitching 60° down aims at the ground ahead wherever the hills put it, and Q places grass
		// one above the highlighted block.
		GameObject.Find("Head").transform.localRotation = Quaternion.Euler(60, 0, 0);
		Host.Frame();
		Vector3 aimed = Highlight.position;
		Press(KeyCode.Q);
		Assert.Equal("BlockGrass", BlockAt((int)aimed.x, (int)aimed.y + 1, (int)aimed.z));
	}

	[Fact]
	public void AFlatWorldHasGrassAtOneHeightOnly()
	{
		Begin();

		int grass = 0;
		foreach (Chunk chunk in World.chunks.Values)
			foreach (int x in Range16()) foreach (int y in Range16()) foreach (int z in Range16())
				if (chunk.blocks[x, y, z] is BlockGrass)
				{
					Assert.Equal(5, chunk.pos.y + y);
					grass++;
				}
		// All grass lies at height 5, so each column holds at most one: 80 × 80 = 6400 columns
		// carry grass.
		Assert.Equal(80 * 80, grass);
	}

	static IEnumerable<int> Range16()
	{
		for (int i = 0; i < Chunk.chunkSize; i++) yield return i;
	}

	[Fact]
	public void EditedTerrainComesBackAfterARestart()
	{
		Ready();
		int y = AimDown(40, -8);
		Press(KeyCode.Q);
		AimDown(42, -8);
		Press(KeyCode.R);

		Restart();
		Begin();

		Assert.Equal("BlockGrass", BlockAt(40, y + 1, -8));
		Assert.Equal("BlockAir", BlockAt(42, y, -8));
		// Both edits fall in the chunk whose corner is 32, 0, -16, which covers x 32 to 47 and z
		// -16 to -1 with chunks of 16. That chunk's file is named by its corner.
		Assert.True(File.Exists(Path.Combine(saves, "FlatWorldData", "Standard", "32,0,-16.bin")));
	}

	[Fact]
	public void UneditedChunksWriteNoFiles()
	{
		Begin();
		Host.Quit();

		Assert.False(Directory.Exists(saves) && Directory.GetFiles(saves, "*.bin", SearchOption.AllDirectories).Length > 0);
	}

	[Fact]
	public void LoadingFollowsThePlayerTwoChunkWidthsOn()
	{
		Ready();
		Host.Frames(250);
		PlayerScript player = Player.GetComponent<PlayerScript>();
		Assert.Equal(new Vector3(-32, 0, 32), player.PlayerPos);

		// From -32, x -14 is 18 away and PlayerPos stays. x 2 below is 34 away, more than two
		// chunk widths of 32, and moves PlayerPos to the chunk at 0.
		Player.position = new Vector3(-14, 11.5f, 40);
		Host.Frames(150);
		Assert.Equal(new Vector3(-32, 0, 32), player.PlayerPos);

		Player.position = new Vector3(2, 11.5f, 40);
		Host.Frames(150);
		Assert.Equal(new Vector3(0, 0, 32), player.PlayerPos);
		Assert.NotNull(World.GetChunk(40, 0, 40));
		Assert.Null(World.GetChunk(-60, 0, 40));
		Assert.Null(World.GetChunk(32, 16, 32 - 16 * 227));
		Assert.True(LoadChunks.chunksLoaded >= 15);
	}

	[Fact]
	public void RemovingABlockOnAChunksEdgeShowsTheFaceBehindItInTheNextChunk()
	{
		Ready();
		World.SetBlock(32, 6, -8, new BlockCobbleStone());
		// From yaw 90 the ray meets the -x face of the cobblestone at 32, so grass goes in at 31,
		// the last column of the chunk before. In that chunk this is local x 15, and z -8 is local
		// 8 in a chunk starting at -16.
		AimAt(new Vector3(31.5f, 6, -8), 90, 0);
		Press(KeyCode.Q);
		Assert.Equal("BlockGrass", World.GetChunk(31, 6, -8).GetBlock(15, 6, 8).ToString());

		AimAt(new Vector3(32.5f, 6, -8), -90, 0);
		Press(KeyCode.R);
		// Looking toward -x at 31.5 now meets the grass at 31. The ray can stop there only if the
		// face toward the removed block was built.
		AimAt(new Vector3(31.5f, 6, -8), -90, 0);
		Assert.Equal(new Vector3(31, 6, -8), Highlight.position);
	}
}
