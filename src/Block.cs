using UnityEngine;

/// <summary>
/// One unit cube of terrain, centred on whole coordinates. A plain Block is stone; the kinds below
/// differ by type only, and the game tells them apart by their type names.
/// </summary>
[System.Serializable]
public class Block {

	/// <summary>
	/// True for a new block. The chunk clears it on the blocks that terrain generation made, so only
	/// the player's edits are saved.
	/// </summary>
	public bool changed = true;

	/// <summary>
	/// Adds each face whose neighbour is not solid to the chunk's mesh.
	/// </summary>
	public virtual MeshData Blockdata(Chunk chunk, int x, int y, int z, MeshData meshData){
		for (int face = 0; face < MeshData.FaceNormals.Length; face++) {
			WorldPos n = MeshData.FaceNormals [face];
			if (!chunk.GetBlock (x + n.x, y + n.y, z + n.z).IsSolid ())
				meshData.AddFace (x, y, z, n);
		}
		return meshData;
	}

	public virtual bool IsSolid(){
		return true;
	}
}

[System.Serializable]
public class BlockAir : Block {

	public override MeshData Blockdata(Chunk chunk, int x, int y, int z, MeshData meshData){
		return meshData;
	}

	public override bool IsSolid(){
		return false;
	}
}

[System.Serializable] public class BlockGrass : Block { }
[System.Serializable] public class BlockGrassDirt : Block { }
[System.Serializable] public class BlockLeaves : Block { }
[System.Serializable] public class BlockWood : Block { }
[System.Serializable] public class BlockStoneCoal : Block { }
[System.Serializable] public class BlockStoneSilver : Block { }
[System.Serializable] public class BlockStoneGold : Block { }
[System.Serializable] public class BlockCobbleStone : Block { }
[System.Serializable] public class BlockGlass : Block { }
[System.Serializable] public class BlockOakPlank : Block { }
[System.Serializable] public class BlockBrickStone : Block { }
[System.Serializable] public class BlockStoneSlab : Block { }
[System.Serializable] public class BlockSand : Block { }
[System.Serializable] public class BlockGravel : Block { }
[System.Serializable] public class BlockBlack : Block { }
[System.Serializable] public class BlockBlue : Block { }
[System.Serializable] public class BlockBrown : Block { }
[System.Serializable] public class BlockDarkBrown : Block { }
[System.Serializable] public class BlockDarkRed : Block { }
[System.Serializable] public class BlockGreen : Block { }
[System.Serializable] public class BlockGrey : Block { }
[System.Serializable] public class BlockLightBlue : Block { }
[System.Serializable] public class BlockLightBrown : Block { }
[System.Serializable] public class BlockLightGreen : Block { }
[System.Serializable] public class BlockLightYellow : Block { }
[System.Serializable] public class BlockOrange : Block { }
[System.Serializable] public class BlockPink : Block { }
[System.Serializable] public class BlockPurple : Block { }
[System.Serializable] public class BlockRainbow : Block { }
[System.Serializable] public class BlockRed : Block { }
[System.Serializable] public class BlockWhite : Block { }
[System.Serializable] public class BlockYellow : Block { }
