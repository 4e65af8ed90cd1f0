using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the chunks around the centre that PlayerScript keeps (PlayerPos), nearest column first, and
/// destroys those beyond the render distance. Holds the loaded chunks by position, so blocks can be
/// read and set across chunk edges.
/// </summary>
public class LoadChunks : MonoBehaviour {

	public static float RenderDistance; // in chunks, on x and on z
	public static float ChunkGenerationRate; // chunks built per frame; Infinity builds all that are missing
	public static int chunksLoaded; // chunks built since the last reset

	/// <summary>
	/// Each column holds the chunk levels from -48 to 48, that is blocks -48 to 63.
	/// </summary>
	const int lowestChunk = -48, highestChunk = 48;

	public Dictionary<WorldPos, Chunk> chunks = new Dictionary<WorldPos, Chunk> ();

	PlayerScript player;
	List<WorldPos> columns = new List<WorldPos> ();

	void Start () {
		player = GetComponent<PlayerScript> ();
		chunksLoaded = 0;
	}

	void Update () {
		int distance = Mathf.RoundToInt (RenderDistance);
		WorldPos centre = ChunkPos (Mathf.FloorToInt (player.PlayerPos.x), 0, Mathf.FloorToInt (player.PlayerPos.z));
		int reach = distance * Chunk.chunkSize;

		List<WorldPos> far = new List<WorldPos> ();
		foreach (WorldPos pos in chunks.Keys) {
			if (Mathf.Abs (pos.x - centre.x) > reach || Mathf.Abs (pos.z - centre.z) > reach)
				far.Add (pos);
		}
		foreach (WorldPos pos in far) {
			Destroy (chunks [pos].gameObject);
			chunks.Remove (pos);
		}

		int built = 0;
		foreach (WorldPos column in Columns (distance)) {
			for (int y = lowestChunk; y <= highestChunk; y += Chunk.chunkSize) {
				WorldPos pos = new WorldPos (centre.x + column.x, y, centre.z + column.z);
				if (chunks.ContainsKey (pos))
					continue;
				if (built >= ChunkGenerationRate)
					return;
				BuildChunk (pos);
				built++;
			}
		}
	}

	/// <summary>
	/// Offsets of the columns within distance chunks, nearest first.
	/// </summary>
	List<WorldPos> Columns (int distance) {
		if (columns.Count != (2 * distance + 1) * (2 * distance + 1)) {
			columns.Clear ();
			for (int x = -distance; x <= distance; x++)
				for (int z = -distance; z <= distance; z++)
					columns.Add (new WorldPos (x * Chunk.chunkSize, 0, z * Chunk.chunkSize));
			columns.Sort ((a, b) => (a.x * a.x + a.z * a.z).CompareTo (b.x * b.x + b.z * b.z));
		}
		return columns;
	}

	void BuildChunk (WorldPos pos) {
		Transform clone = Instantiate (player.ChunkPrefab, new Vector3 (pos.x, pos.y, pos.z), Quaternion.identity);
		clone.parent = player.World;

		Chunk chunk = clone.GetComponent<Chunk> ();
		chunk.pos = pos;
		chunk.world = this;
		chunks.Add (pos, chunk);

		new TerrainGen ().ChunkGen (chunk);
		chunk.SetBlocksUnmodified ();
		Serialization.Load (chunk);
		chunksLoaded++;
	}

	static WorldPos ChunkPos (int x, int y, int z) {
		return new WorldPos (Mathf.FloorToInt (x / (float)Chunk.chunkSize) * Chunk.chunkSize,
			Mathf.FloorToInt (y / (float)Chunk.chunkSize) * Chunk.chunkSize,
			Mathf.FloorToInt (z / (float)Chunk.chunkSize) * Chunk.chunkSize);
	}

	public Chunk GetChunk (int x, int y, int z) {
		Chunk chunk;
		chunks.TryGetValue (ChunkPos (x, y, z), out chunk);
		return chunk;
	}

	/// <summary>
	/// A block in no loaded chunk reads as air.
	/// </summary>
	public Block GetBlock (int x, int y, int z) {
		Chunk chunk = GetChunk (x, y, z);
		if (chunk == null)
			return new BlockAir ();
		return chunk.GetBlock (x - chunk.pos.x, y - chunk.pos.y, z - chunk.pos.z);
	}

	/// <summary>
	/// A block on a chunk's edge also shows or hides a face of the chunk beside it, so that chunk is
	/// rebuilt too.
	/// </summary>
	public void SetBlock (int x, int y, int z, Block block) {
		Chunk chunk = GetChunk (x, y, z);
		if (chunk == null)
			return;
		chunk.SetBlock (x - chunk.pos.x, y - chunk.pos.y, z - chunk.pos.z, block);

		foreach (WorldPos n in MeshData.FaceNormals) {
			Chunk beside = GetChunk (x + n.x, y + n.y, z + n.z);
			if (beside != null)
				beside.update = true;
		}
	}
}
