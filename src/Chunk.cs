using UnityEngine;

/// <summary>
/// A cube of chunkSize blocks on each side, whose block 0,0,0 sits at pos, the transform's position.
/// After a change it rebuilds its mesh on its next Update and gives the same mesh to its collider, so
/// rays hit exactly its blocks.
/// </summary>
public class Chunk : MonoBehaviour {

	public const int chunkSize = 16;

	/// <summary>
	/// Cells start null; terrain generation fills them.
	/// </summary>
	public Block[,,] blocks = new Block[chunkSize, chunkSize, chunkSize];

	public WorldPos pos;
	public LoadChunks world;
	public bool update;

	void Update () {
		if (update) {
			update = false;
			UpdateChunk ();
		}
	}

	/// <summary>
	/// Unloading the chunk, leaving the scene or quitting destroys it, and so saves its edits.
	/// </summary>
	void OnDestroy () {
		Serialization.SaveChunk (this);
	}

	public static bool InRange(int index){
		return index >= 0 && index < chunkSize;
	}

	/// <summary>
	/// Local coordinates; a position outside the chunk is read from the world.
	/// </summary>
	public Block GetBlock(int x, int y, int z){
		if (InRange (x) && InRange (y) && InRange (z))
			return blocks [x, y, z];
		return world.GetBlock (pos.x + x, pos.y + y, pos.z + z);
	}

	/// <summary>
	/// Local coordinates; a position outside the chunk is handed on to the world.
	/// </summary>
	public void SetBlock(int x, int y, int z, Block block){
		if (InRange (x) && InRange (y) && InRange (z)) {
			blocks [x, y, z] = block;
			update = true;
		} else {
			world.SetBlock (pos.x + x, pos.y + y, pos.z + z, block);
		}
	}

	/// <summary>
	/// Marks every block as unchanged, so what generation made is not saved.
	/// </summary>
	public void SetBlocksUnmodified(){
		foreach (Block block in blocks)
			block.changed = false;
	}

	void UpdateChunk(){
		MeshData meshData = new MeshData ();
		for (int x = 0; x < chunkSize; x++) {
			for (int y = 0; y < chunkSize; y++) {
				for (int z = 0; z < chunkSize; z++) {
					meshData = blocks [x, y, z].Blockdata (this, x, y, z, meshData);
				}
			}
		}

		Mesh mesh = new Mesh ();
		mesh.vertices = meshData.vertices.ToArray ();
		mesh.triangles = meshData.triangles.ToArray ();
		mesh.RecalculateNormals ();
		GetComponent<MeshFilter> ().mesh = mesh;
		GetComponent<MeshCollider> ().sharedMesh = mesh;
	}
}
