using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A chunk's mesh while it is being built, and how long survival breaking takes for each kind of
/// block.
/// </summary>
public class MeshData {

	/// <summary>
	/// Seconds of breaking per kind: PlayerScript's Timer must reach it while Remove is held on one
	/// block.
	/// </summary>
	public static float GrassTime = 0.5f;
	public static float CobbleStoneTime = 1.5f;
	public static float GlassTime = 0.2f;
	public static float GravelTime = 0.6f;
	public static float LeavesTime = 0.3f;
	public static float PlankTime = 1.0f;
	public static float SandTime = 0.4f;
	public static float CoalTime = 1.55f;
	public static float SilverTime = 1.6f;
	public static float GoldTime = 1.65f;
	public static float StoneTime = 1.4f;
	public static float WoodTime = 1.1f;

	/// <summary>
	/// The six directions to a block's neighbours: up, down, north, south, east, west.
	/// </summary>
	public static WorldPos[] FaceNormals = {
		new WorldPos (0, 1, 0), new WorldPos (0, -1, 0), new WorldPos (0, 0, 1),
		new WorldPos (0, 0, -1), new WorldPos (1, 0, 0), new WorldPos (-1, 0, 0) };

	public List<Vector3> vertices = new List<Vector3> ();
	public List<int> triangles = new List<int> ();

	/// <summary>
	/// Adds the square on the side of the block at x, y, z that faces along normal, as two triangles.
	/// </summary>
	public void AddFace(int x, int y, int z, WorldPos normal){
		Vector3 n = new Vector3 (normal.x, normal.y, normal.z);
		Vector3 across = new Vector3 (normal.y, normal.z, normal.x);
		Vector3 along = Vector3.Cross (n, across);
		Vector3 centre = new Vector3 (x, y, z) + n * 0.5f;
		int first = vertices.Count;

		vertices.Add (centre + (-across - along) * 0.5f);
		vertices.Add (centre + (across - along) * 0.5f);
		vertices.Add (centre + (across + along) * 0.5f);
		vertices.Add (centre + (-across + along) * 0.5f);

		triangles.AddRange (new int[] { first, first + 1, first + 2, first, first + 2, first + 3 });
	}
}
