using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Keeps the player's edits of each chunk in a file of its own, in the world folder that SaveLoad's
/// Other/other.dat also lives in.
/// </summary>
public static class Serialization {

	public static string saveFolderName;

	public static string SaveLocation(){
		return Application.persistentDataPath + "/" + saveFolderName + "/" + SaveLoad.worldName + "/";
	}

	public static string FileName(WorldPos chunkLocation){
		return chunkLocation.x + "," + chunkLocation.y + "," + chunkLocation.z + ".bin";
	}

	/// <summary>
	/// Writes the chunk's changed blocks; a chunk without any writes nothing.
	/// </summary>
	public static void SaveChunk(Chunk chunk){
		Save save = new Save (chunk);
		if (save.blocks.Count == 0)
			return;

		string location = SaveLocation ();
		Directory.CreateDirectory (location);
		BinaryFormatter formatter = new BinaryFormatter ();
		using (FileStream stream = File.Create (location + FileName (chunk.pos))) {
			formatter.Serialize (stream, save);
		}
	}

	/// <summary>
	/// Puts the saved edits, if there are any, into the freshly generated chunk.
	/// </summary>
	public static void Load(Chunk chunk){
		string saveFile = SaveLocation () + FileName (chunk.pos);
		if (!File.Exists (saveFile))
			return;

		BinaryFormatter formatter = new BinaryFormatter ();
		using (FileStream stream = File.OpenRead (saveFile)) {
			Save save = (Save)formatter.Deserialize (stream);
			foreach (KeyValuePair<WorldPos, Block> block in save.blocks)
				chunk.blocks [block.Key.x, block.Key.y, block.Key.z] = block.Value;
		}
	}
}
