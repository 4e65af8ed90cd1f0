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
		Scenes.Buttons["FlatWorld"][0]();
		Host.Frame();

		Assert.Equal("Scene", SceneManager.GetActiveScene().name);
		Assert.True(GameSettings.FlatWorld);
		Assert.Equal("FlatWorldData", Serialization.saveFolderName);
		Assert.Equal(0, GameSettings.stoneMountainHeight);
	}

	[Fact]
	public void OnlyAnUnbrokenHoldOfOneAndAHalfSecondsChoosesAWorld()
	{
		Action[] normal = Scenes.Buttons["NormalWorld"];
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
	public void ANormalWorldHasHillsTreesAndOresByDepth()
	{
		Begin("NormalWorld");

		Assert.Equal(175, World.chunks.Count);
		HashSet<int> grassHeights = new HashSet<int>();
		int wood = 0;
		foreach (Chunk chunk in World.chunks.Values)
			foreach (int x in Range16()) foreach (int y in Range16()) foreach (int z in Range16())
			{
				string kind = chunk.blocks[x, y, z].ToString();
				int height = chunk.pos.y + y;
				if (kind == "BlockGrass") grassHeights.Add(height);
				if (kind == "BlockWood") wood++;
				if (kind == "BlockStoneCoal") Assert.InRange(height, -14, -5);
				if (kind == "BlockStoneSilver") Assert.InRange(height, -29, -16);
				if (kind == "BlockStoneGold") Assert.True(height < -30);
			}
		Assert.True(grassHeights.Count > 10);
		Assert.True(wood > 0);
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
		Assert.Equal(new Vector3(32, 0, -16), Player.GetComponent<PlayerScript>().PlayerPos);

		Player.position = new Vector3(72, 11.5f, -8);
		Host.Frames(150);

		Assert.Equal(new Vector3(64, 0, -16), Player.GetComponent<PlayerScript>().PlayerPos);
		Assert.NotNull(World.GetChunk(96, 0, -16));
		Assert.Null(World.GetChunk(16, 0, -16));
		Assert.True(LoadChunks.chunksLoaded >= 15);
	}

	[Fact]
	public void ABlockPlacedOnAChunksEdgeGoesIntoTheNextChunkAndIsHit()
	{
		Ready();
		World.SetBlock(32, 6, -8, new BlockCobbleStone());
		AimAt(new Vector3(31.5f, 6, -8), 90, 0);
		Press(KeyCode.Q);
		AimAt(new Vector3(30.5f, 6, -8), 90, 0);

		Assert.Equal("BlockGrass", World.GetChunk(31, 6, -8).GetBlock(15, 6, 8).ToString());
		Assert.Equal(new Vector3(31, 6, -8), Highlight.position);
	}

	[Fact]
	public void EditTerrainFindsTheHitBlockOrTheCellInFrontAndIgnoresOtherColliders()
	{
		Begin();
		RaycastHit hit;
		Physics.Raycast(new Vector3(40.3f, 20, -8.2f), Vector3.down, out hit, 100);
		Assert.Equal(new WorldPos(40, 5, -8), EditTerrain.GetBlockPos(hit));
		Assert.Equal(new WorldPos(40, 6, -8), EditTerrain.GetBlockPos(hit, true));

		UnityEngine.Object.Instantiate(Player.GetComponent<PlayerScript>().TorchPrefab, new Vector3(40, 6, -8), Quaternion.identity);
		Physics.Raycast(new Vector3(40, 20, -8), Vector3.down, out hit, 100);
		EditTerrain.SetBlock(hit, new BlockAir());
		Assert.Null(EditTerrain.GetBlock(hit));
		Assert.Equal("BlockGrass", BlockAt(40, 5, -8));
	}
}
