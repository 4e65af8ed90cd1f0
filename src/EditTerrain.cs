using UnityEngine;

/// <summary>
/// Reads and changes the block that a ray hit. A hit on anything that is not a chunk reads no block
/// and changes nothing.
/// </summary>
public static class EditTerrain {

	/// <summary>
	/// The block whose face was hit, or with adjacent the cell in front of that face: the hit point
	/// is moved half a unit into the face, or out of it, and rounded.
	/// </summary>
	public static WorldPos GetBlockPos(RaycastHit hit, bool adjacent = false){
		Vector3 pos = hit.point + hit.normal * (adjacent ? 0.5f : -0.5f);
		return new WorldPos (Mathf.RoundToInt (pos.x), Mathf.RoundToInt (pos.y), Mathf.RoundToInt (pos.z));
	}

	public static void SetBlock(RaycastHit hit, Block block, bool adjacent = false){
		Chunk chunk = hit.collider.GetComponent<Chunk> ();
		if (chunk == null)
			return;

		WorldPos pos = GetBlockPos (hit, adjacent);
		chunk.world.SetBlock (pos.x, pos.y, pos.z, block);
	}

	public static Block GetBlock(RaycastHit hit){
		Chunk chunk = hit.collider.GetComponent<Chunk> ();
		if (chunk == null)
			return null;

		WorldPos pos = GetBlockPos (hit);
		return chunk.world.GetBlock (pos.x, pos.y, pos.z);
	}
}
