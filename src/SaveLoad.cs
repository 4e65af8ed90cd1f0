/*
 * Saves and restores placed objects (torches, doors, ladders and four kinds of stairs) that sit as
 * direct children of this object, in one file per world named other.dat. Other code sets the
 * static save or load flag, and Update runs the matching method once and clears the flag; Start
 * queues a load for the first frame. Save walks the children by tag, records position, scale and
 * rotation into one list per kind, and writes them inside a World object with BinaryFormatter.
 * Load reads that file through WorldBinder, replaces the lists, and instantiates each prefab at
 * the stored position and rotation under this object.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.UI;

public class SaveLoad : MonoBehaviour
{
    /// <summary>
    /// Prefabs that Load instantiates, one for each object kind.
    /// </summary>
    public Transform Torch;
    public Transform Door;
    public Transform Ladder;
    public Transform StairsWood;
    public Transform StairsBrick;
    public Transform StairsStone;
    public Transform StairsStoneSlab;
    /// <summary>
    /// Name of the world subfolder; files go under persistentDataPath, then saveFolderName, then
    /// worldName, then Other.
    /// </summary>
    public static string worldName = "Standard";

    /// <summary>
    /// Static request flags, so any script can ask for a save or load; Update handles each one at
    /// most once per frame and then clears it.
    /// </summary>
    public static bool save;
    public static bool load;

    public static float timer;
    /// <summary>
    /// True while Save or Load is working; Save clears it in its finally block, Load only after its
    /// last loop.
    /// </summary>
    public static bool saving;
    public static bool loading;

    /// <summary>
    /// Working lists that Save rebuilds from the children and Load replaces with the lists read
    /// from the file.
    /// </summary>
    public List<Position> TorchesInWorld = new List<Position>();
    public List<Position> DoorsInWorld = new List<Position>();
    public List<Position> LaddersInWorld = new List<Position>();
    public List<Position> WoodenStairs = new List<Position>();
    public List<Position> StoneStairs = new List<Position>();
    public List<Position> StoneSlabStairs = new List<Position>();
    public List<Position> BrickStairs = new List<Position>();



    // Use this for initialization
    void Start()
    {
        // Queues a load, so objects saved earlier reappear on the first frame.
        load = true;
    }

    // Update is called once per frame
    void Update()
    {

        timer += Time.deltaTime;
       

        // When both flags are set in the same frame, Save runs before Load.
        if (save)
        {
            Save();
            save = false;
        }

        if (load)
        {
            Load();
            load = false;
        }
    }

    public void Save() {

        // Cleared first, so each save holds only what is present now and no entries from an
        // earlier save or load.
        TorchesInWorld.Clear();
        DoorsInWorld.Clear();
        LaddersInWorld.Clear();
        WoodenStairs.Clear();
        StoneStairs.Clear();
        StoneSlabStairs.Clear();
        BrickStairs.Clear();

        // Iterating a Transform visits only its direct children, so an object is saved only if it
        // is parented to this object. Load parents the objects it restores here, so they are saved
        // again next time.
        foreach (Transform Torch in this.transform)
        {
            if (Torch.tag == "Torch")
            {
                

                // Position is in world space, scale is local, and all four components of the
                // rotation quaternion are stored.
                TorchesInWorld.Add(new Position(

                    Torch.position.x,
                    Torch.position.y,
                    Torch.position.z,
                    Torch.transform.localScale.x,
                    Torch.transform.localScale.y,
                    Torch.transform.localScale.z,
                    Torch.transform.rotation.x,
                    Torch.transform.rotation.y,
                    Torch.transform.rotation.z,
                    Torch.transform.rotation.w

                ));

                // Just in Case ///
                saving = true;

            }
        }

        foreach (Transform Door in this.transform)
        {
            if (Door.tag == "Door")
            {

                DoorsInWorld.Add(new Position(

                    Door.position.x,
                    Door.position.y,
                    Door.position.z,
                    Door.transform.localScale.x,
                    Door.transform.localScale.y,
                    Door.transform.localScale.z,
                    Door.transform.rotation.x,
                    Door.transform.rotation.y,
                    Door.transform.rotation.z,
                    Door.transform.rotation.w

                ));

                // Just in Case ///
                saving = true;

            }
        }

        foreach (Transform Ladder in this.transform)
        {
            if (Ladder.tag == "Ladder")
            {

                LaddersInWorld.Add(new Position(

                    Ladder.position.x,
                    Ladder.position.y,
                    Ladder.position.z,
                    Ladder.transform.localScale.x,
                    Ladder.transform.localScale.y,
                    Ladder.transform.localScale.z,
                    Ladder.transform.rotation.x,
                    Ladder.transform.rotation.y,
                    Ladder.transform.rotation.z,
                    Ladder.transform.rotation.w

                ));

                // Just in Case ///
                saving = true;
            }
        }

        foreach (Transform Stair in this.transform)
        {
            if (Stair.tag == "StairsWood")
            {

                // 0.7071068 is both the y and the w of a 90 degree turn about y, the quaternion
                // (0, 0.7071068, 0, 0.7071068). Such stairs are stored with rotY set to 10 as a
                // marker and with no w, which then defaults to 0; Load checks for 10 and rebuilds
                // the turn. The compare is exact, so a stair turned 89.9 degrees takes the other
                // branch.
                if(Stair.rotation.y == 0.7071068f) {
                    WoodenStairs.Add(new Position(

                    Stair.position.x,
                    Stair.position.y,
                    Stair.position.z,
                    Stair.transform.localScale.x,
                    Stair.transform.localScale.y,
                    Stair.transform.localScale.z,
                    Stair.transform.rotation.x,
                    10f,
                    Stair.transform.rotation.z

                ));
                }
                else {

                    WoodenStairs.Add(new Position(

                    Stair.position.x,
                    Stair.position.y,
                    Stair.position.z,
                    Stair.transform.localScale.x,
                    Stair.transform.localScale.y,
                    Stair.transform.localScale.z,
                    Stair.transform.rotation.x,
                    Stair.transform.rotation.y,
                    Stair.transform.rotation.z,
                    Stair.transform.rotation.w

                ));
                }

                // Just in Case ///

                saving = true;
            }
        }

        

        foreach (Transform Stair in this.transform)
        {
            if (Stair.tag == "StairsStone")
            {

                // Same marker scheme as for wooden stairs: rotY 10 for a 90 degree turn, otherwise
                // the full quaternion.
                if (Stair.rotation.y == 0.7071068f)
                {
                    StoneStairs.Add(new Position(

                    Stair.position.x,
                    Stair.position.y,
                    Stair.position.z,
                    Stair.transform.localScale.x,
                    Stair.transform.localScale.y,
                    Stair.transform.localScale.z,
                    Stair.transform.rotation.x,
                    10f,
                    Stair.transform.rotation.z

                ));
                }
                else
                {

                    StoneStairs.Add(new Position(

                    Stair.position.x,
                    Stair.position.y,
                    Stair.position.z,
                    Stair.transform.localScale.x,
                    Stair.transform.localScale.y,
                    Stair.transform.localScale.z,
                    Stair.transform.rotation.x,
                    Stair.transform.rotation.y,
                    Stair.transform.rotation.z,
                    Stair.transform.rotation.w

                ));
                }

                // Just in Case ///
                saving = true;

            }
        }

        foreach (Transform Stair in this.transform)
        {
            if (Stair.tag == "StairsStoneSlab")
            {
                if (Stair.rotation.y == 0.7071068f)
                {
                    StoneSlabStairs.Add(new Position(

                    Stair.position.x,
                    Stair.position.y,
                    Stair.position.z,
                    Stair.transform.localScale.x,
                    Stair.transform.localScale.y,
                    Stair.transform.localScale.z,
                    Stair.transform.rotation.x,
                    10f,
                    Stair.transform.rotation.z

                ));
                }
                else
                {

                    StoneSlabStairs.Add(new Position(

                    Stair.position.x,
                    Stair.position.y,
                    Stair.position.z,
                    Stair.transform.localScale.x,
                    Stair.transform.localScale.y,
                    Stair.transform.localScale.z,
                    Stair.transform.rotation.x,
                    Stair.transform.rotation.y,
                    Stair.transform.rotation.z,
                    Stair.transform.rotation.w

                ));
                }

                // Just in Case ///
                saving = true;

            }
        }

        foreach (Transform Stair in this.transform)
        {
            if (Stair.tag == "StairsBrick")
            {

                if (Stair.rotation.y == 0.7071068f)
                {
                    BrickStairs.Add(new Position(

                    Stair.position.x,
                    Stair.position.y,
                    Stair.position.z,
                    Stair.transform.localScale.x,
                    Stair.transform.localScale.y,
                    Stair.transform.localScale.z,
                    StairsWood.transform.rotation.x,
                    10f,
                    Stair.transform.rotation.z

                ));
                }
                else
                {

                    BrickStairs.Add(new Position(

                    Stair.position.x,
                    Stair.position.y,
                    Stair.position.z,
                    Stair.transform.localScale.x,
                    Stair.transform.localScale.y,
                    Stair.transform.localScale.z,
                    Stair.transform.rotation.x,
                    Stair.transform.rotation.y,
                    Stair.transform.rotation.z,
                    Stair.transform.rotation.w

                ));
                }

                // Just in Case ///
                saving = true;

            }
        }

        // Creates the Other folder of the world on its first save; CreateDirectory also creates
        // any missing parent folders.
        if (!Directory.Exists(Application.persistentDataPath + "/" + Serialization.saveFolderName + "/" + worldName + "/Other"))
            Directory.CreateDirectory(Application.persistentDataPath + "/" + Serialization.saveFolderName + "/" +worldName + "/Other");


        BinaryFormatter bf = new BinaryFormatter();
        // File.Create overwrites any existing other.dat, so each save replaces the previous one
        // completely.
        FileStream file = File.Create(Application.persistentDataPath + "/" + Serialization.saveFolderName + "/" + worldName + "/Other" + "/" + "other.dat");

        // The lists are assigned, not copied, so World refers to the same list objects that this
        // component goes on using.
        World WorldObjects = new World();

        WorldObjects.TorchesInWorld = TorchesInWorld;
        WorldObjects.DoorsInWorld = DoorsInWorld;
        WorldObjects.LaddersInWorld = LaddersInWorld;
        WorldObjects.StoneStairs = StoneStairs;
        WorldObjects.WoodenStairs = WoodenStairs;
        WorldObjects.BrickStairs = BrickStairs;
        WorldObjects.StoneSlabStairs = StoneSlabStairs;

        // The finally block closes the file and clears saving even if serialization throws. The
        // exception then leaves Update before save is cleared, so Save runs again on the next
        // frame.
        try {
            bf.Serialize(file, WorldObjects);
        } finally {
            file.Close();

            saving = false;
        }


    }

    public void Load() {

        // When no saved file exists, nothing is loaded and the lists keep their current contents.
        if (File.Exists(Application.persistentDataPath + "/" + Serialization.saveFolderName + "/" + worldName + "/Other" + "/" + "other.dat")) {

            BinaryFormatter bf = new BinaryFormatter();
            // The binder limits which types the file may name; any other type stops the read.
            bf.Binder = new WorldBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/" + Serialization.saveFolderName + "/" + worldName + "/Other" + "/" + "other.dat", FileMode.Open);

            World WorldObjects;
            // If Deserialize throws, the file is still closed and the exception leaves Load before
            // any list or object is changed.
            try {
                WorldObjects = (World)bf.Deserialize(file);
            } finally {
                file.Close();
            }
            

            // The working lists become the lists just read from the file.
            TorchesInWorld = WorldObjects.TorchesInWorld;
            DoorsInWorld = WorldObjects.DoorsInWorld;
            LaddersInWorld = WorldObjects.LaddersInWorld;
            BrickStairs = WorldObjects.BrickStairs;
            StoneStairs = WorldObjects.StoneStairs;
            WoodenStairs = WorldObjects.WoodenStairs;
            StoneSlabStairs = WorldObjects.StoneSlabStairs;




            // Existing children are not removed first, so each call to Load adds another copy of
            // every saved object.
            foreach (Position Torch in WorldObjects.TorchesInWorld) {
                // loading is set for each object and cleared once after all the loops, so with
                // empty lists it never becomes true.
                loading = true;
                // Rotation is rebuilt from the stored x, y, z and w.
                Transform Torches = Instantiate(this.Torch, new Vector3(Torch.x, Torch.y, Torch.z), new Quaternion(Torch.rotX, Torch.rotY, Torch.rotZ, Torch.rotW));
                // Parenting under this object makes the restored torch part of the next Save.
                Torches.transform.parent = this.transform;

            }

            foreach (Position Door in WorldObjects.DoorsInWorld)
            {
                loading = true;
                Transform Doors = Instantiate(this.Door, new Vector3(Door.x, Door.y, Door.z), new Quaternion(Door.rotX, Door.rotY, Door.rotZ, Door.rotW));

                // A turned door saved without w (an older save) comes back with y above 0.7071068
                // and gets a further 90 degree turn.
                if(Doors.rotation.y > 0.7071068f) {
                    Doors.Rotate(0, 90, 0);
                }

                Doors.transform.parent = this.transform;


            }

            foreach (Position Ladder in WorldObjects.LaddersInWorld)
            {
                loading = true;
                Transform Ladders = Instantiate(this.Ladder, new Vector3(Ladder.x, Ladder.y, Ladder.z), new Quaternion(Ladder.rotX, Ladder.rotY, Ladder.rotZ, Ladder.rotW));
                // Ladders get the same extra 90 degree turn as doors when the rebuilt y comes back
                // above 0.7071068.
                if(Ladders.rotation.y > 0.7071068f) {
                    Ladders.Rotate(0, 90, 0);
                }

                Ladders.transform.parent = this.transform;


            }

            foreach (Position Stair in WorldObjects.WoodenStairs)
            {
                loading = true;

                // rotY 10 is the marker Save writes for a stair turned 90 degrees. The stair is
                // created with zero x, y and z rotation and then turned 90 degrees about its own y
                // axis, which restores the turn.
                if(Stair.rotY == 10) {
                    Transform Stairs = Instantiate(StairsWood, new Vector3(Stair.x, Stair.y, Stair.z), new Quaternion(0, 0, 0, 900));

                    Stairs.Rotate(0, 90, 0);
                    Stairs.transform.parent = this.transform;
                }
                else {
                    Transform Stairs = Instantiate(StairsWood, new Vector3(Stair.x, Stair.y, Stair.z), new Quaternion(Stair.rotX, Stair.rotY, Stair.rotZ, Stair.rotW));
                    // Example: a stair at 180 degrees is stored as (0, 1, 0, 0) and keeps that
                    // rotation, because the Rotate calls for y of 1 or 0 turn by zero degrees.
                    // Only a y of exactly -1 gets a further 90 degree turn.
                    if(Stairs.rotation.y == 1.0f) {
                        Stairs.Rotate(0, 0, 0);

                    }
                    if (Stairs.rotation.y == -1f)
                    {
                        Stairs.Rotate(0, 90, 0);
                    }
                    if (Stairs.rotation.y == 0)
                    {
                        Stairs.Rotate(0, 0, 0);
                    }

                    Stairs.transform.parent = this.transform;

                }
                

            }

            foreach (Position Stair in WorldObjects.BrickStairs)
            {
                loading = true;
                
                // Same handling as for wooden stairs, using the brick prefab.
                if(Stair.rotY == 10) {
                    Transform Stairs = Instantiate(StairsBrick, new Vector3(Stair.x, Stair.y, Stair.z), new Quaternion(0, 0, 0, 900));

                    Stairs.Rotate(0, 90, 0);
                    Stairs.transform.parent = this.transform;
                }
                else {
                    Transform Stairs = Instantiate(StairsBrick, new Vector3(Stair.x, Stair.y, Stair.z), new Quaternion(Stair.rotX, Stair.rotY, Stair.rotZ, Stair.rotW));
                    if (Stairs.rotation.y == 1f)
                    {
                        Stairs.Rotate(0, 0, 0);
                    }
                    if (Stairs.rotation.y == -1f)
                    {
                        Stairs.Rotate(0, 90, 0);
                    }
                    if (Stairs.rotation.y == 0f)
                    {
                        Stairs.Rotate(0, 0, 0);
                    }

                    Stairs.transform.parent = this.transform;
                }
              

            }

            foreach (Position Stair in WorldObjects.StoneStairs)
            {
                loading = true;
                
                if(Stair.rotY == 10)
                {
                    Transform Stairs = Instantiate(StairsStone, new Vector3(Stair.x, Stair.y, Stair.z), new Quaternion(0, 0, 0, 900) );

                    Stairs.Rotate(0, 90, 0);
                    Stairs.transform.parent = this.transform;
                }
                else
                {
                    Transform Stairs = Instantiate(StairsStone, new Vector3(Stair.x, Stair.y, Stair.z), new Quaternion(Stair.rotX, Stair.rotY, Stair.rotZ, Stair.rotW));
                    if (Stairs.rotation.y == 1f)
                    {
                        Stairs.Rotate(0, 0, 0);
                    }
                    if (Stairs.rotation.y == -1f)
                    {
                        Stairs.Rotate(0, 90, 0);
                    }
                    if (Stairs.rotation.y == 0f)
                    {
                        Stairs.Rotate(0, 0, 0);
                    }

                    Stairs.transform.parent = this.transform;
                }

            }

            foreach (Position Stair in WorldObjects.StoneSlabStairs)
            {
                loading = true;
               
                
               if(Stair.rotY == 10) {
                    Transform Stairs = Instantiate(StairsStoneSlab, new Vector3(Stair.x, Stair.y, Stair.z), new Quaternion(0, 0, 0, 900) );

                    Stairs.Rotate(0, 90, 0);
                    Stairs.transform.parent = this.transform;
                }
                else {
                    Transform Stairs = Instantiate(StairsStoneSlab, new Vector3(Stair.x, Stair.y, Stair.z), new Quaternion(Stair.rotX, Stair.rotY, Stair.rotZ, Stair.rotW));
                    if (Stairs.rotation.y == 1f)
                    {
                        Stairs.Rotate(0, 0, 0);

                    }
                    if (Stairs.rotation.y == -1f)
                    {
                        Stairs.Rotate(0, 90, 0);
                    }
                    if (Stairs.rotation.y == 0f)
                    {
                        Stairs.Rotate(0, 0, 0);
                    }

                    Stairs.transform.parent = this.transform;
                }

            }


            // Cleared once every kind of object has been instantiated.
            loading = false;
        }

    }

}

/// <summary>
/// Limits what BinaryFormatter may create while reading other.dat to World, Position, Position
/// arrays and lists of Position. Any other type name in the file throws SerializationException, and
/// that ends Load.
/// </summary>
sealed class WorldBinder : SerializationBinder
{
    public override System.Type BindToType(string assemblyName, string typeName)
    {
        if (typeName == typeof(World).FullName)
            return typeof(World);
        if (typeName == typeof(Position).FullName)
            return typeof(Position);
        if (typeName == typeof(Position[]).FullName)
            return typeof(Position[]);
        // A generic list name holds the full name of its type argument followed by a comma and
        // that type's assembly, so only the prefix up to that comma is compared and the assembly
        // part is ignored.
        if (typeName.StartsWith("System.Collections.Generic.List`1[[" + typeof(Position).FullName + ","))
            return typeof(List<Position>);

        throw new SerializationException("Unexpected type in save file: " + typeName);
    }
}

/// <summary>
/// Root object written to other.dat, with one list for each object kind. BinaryFormatter stores
/// fields by name, so renaming or removing one changes which older files can be read into it.
/// </summary>
[System.Serializable]
class World
{
    public List<Position> TorchesInWorld = new List<Position>();
    public List<Position> DoorsInWorld = new List<Position>();
    public List<Position> LaddersInWorld = new List<Position>();
    public List<Position> WoodenStairs = new List<Position>();
    public List<Position> StoneStairs = new List<Position>();
    public List<Position> StoneSlabStairs = new List<Position>();
    public List<Position> BrickStairs = new List<Position>();


}

/// <summary>
/// Stored placement of one object: position, local scale and the x, y, z and w of its rotation
/// quaternion (w is 0 in saves from before it was kept).
/// </summary>
[System.Serializable]
public class Position {

    public float x;
    public float y;
    public float z;

    public float scaleX;
    public float scaleY;
    public float scaleZ;

    /// <summary>
    /// Quaternion components; for marked stairs, rotY holds 10 instead of a rotation value and rotW
    /// is 0.
    /// </summary>
    public float rotX;
    public float rotY;
    public float rotZ;
    /// <summary>
    /// OptionalField lets files written without rotW still deserialize, and rotW is then left at 0.
    /// </summary>
    [OptionalField]
    public float rotW;

    public bool PlacedDifferent;

    /// <summary>
    /// RotW defaults to 0, so the nine-argument calls used for marked stairs store no w.
    /// </summary>
    public Position(float X, float Y, float Z, float ScaleX, float ScaleY, float ScaleZ, float RotX, float RotY, float RotZ, float RotW = 0)
    {
        x = X;
        y = Y;
        z = Z;

        scaleX = ScaleX;
        scaleY = ScaleY;
        scaleZ = ScaleZ;

        rotX = RotX;
        rotY = RotY;
        rotZ = RotZ;
        rotW = RotW;
    }
}
