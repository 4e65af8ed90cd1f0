/*
 * Drives the player in a block world. Each frame it turns the body toward a look target,
 * highlights the block under the cursor ray, and turns the player from axis input. It also sends
 * the Place, Remove and Inventory buttons to InstantiateBlock, DestroyBlock and a pick-block step
 * that writes InventoryMenu's selection. FixedUpdate applies volume settings, crosshair visibility
 * and the fake-arm flag, and steps a background playlist. A repeating UpdatePlayerPosition call,
 * started in Start, watches the chunk under the player and resets chunk-loading counters after the
 * player has moved two chunk sizes. Placing and breaking go through EditTerrain or spawn prefabs
 * under Container, each with a sound picked at random from a clip array.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;

/// <summary>
/// Start and FixedUpdate fetch an AudioSource from Head and from this object, and Update and
/// FixedUpdate dereference Head, Cursor, Body, lookAt and FakeArm without null checks, so all of
/// them have to be assigned in the scene.
/// </summary>
public class PlayerScript : MonoBehaviour {
   /// <summary>
   /// A static request flag that any script can set. Update acts on it in the next frame by lifting
   /// the player to y = 200, keeping x and z, and then clears it so it fires only once.
   /// </summary>
   public static bool Respawn;
	/// <summary>
	/// When left empty in the inspector, Start fills it with the object tagged "World".
	/// </summary>
	public Transform World;
	/// <summary>
	/// The parent for every torch, door, ladder, stairs and track clone that InstantiateBlock
	/// spawns.
	/// </summary>
	public	Transform Container;
	/// <summary>
	/// Holds the AudioSource that plays background music. The playlist code in FixedUpdate checks
	/// its isPlaying state.
	/// </summary>
	public Transform Head;
	/// <summary>
	/// Its position and forward axis are the origin and direction of every highlight, place, break
	/// and pick ray. Its MeshRenderer is switched on and off by the crosshair setting.
	/// </summary>
	public Transform Cursor;
	/// <summary>
	/// Turned each frame in Update to face LookAt, so it only yaws toward lookAt.
	/// </summary>
	public Transform Body;  
    public Transform lookAt;
	/// <summary>
	/// Static so other scripts can read it. Update rebuilds it each frame from lookAt's x and z and
	/// Body's own y, which keeps the target level with Body.
	/// </summary>
	public static Vector3 LookAt;
	[Header("")]
	public Transform ChunkPrefab;
    /// <summary>
    /// A breaking-effect prefab. DestroyBlock spawns it at the targeted block on each survival call
    /// and destroys it again in that same call.
    /// </summary>
    public Transform DestroyAnim;
  	/// <summary>
  	/// A highlight prefab. Start makes one instance of it into CurrentSelectedBlock, and Update
  	/// moves that instance onto the aimed block.
  	/// </summary>
  	public Transform SelectedBlock;
	private Transform CurrentSelectedBlock;
	public Transform TorchPrefab;
	/// <summary>
	/// Spawned half a unit above the hit block when the selection is "StraightTrack".
	/// </summary>
	public Transform TrackStraigtPrefab;
	public Transform DoorPrefab;
    public Transform LadderPrefab;
    /// <summary>
    /// The four stairs prefabs are spawned by the matching "Stairs…" selection strings in
    /// InstantiateBlock.
    /// </summary>
    public Transform StairsWood;
    public Transform StairsBrick;
    public Transform StairsStone;
    public Transform StairsStoneSlab;
  
	[Header("")]
	public static float Timer;
    /// <summary>
    /// The break time of the block currently aimed at in survival. DestroyBlock copies it from the
    /// MeshData time for that block, and it becomes 0 when the break ray hits nothing. It is static
    /// so code outside this class can read it.
    /// </summary>
    public static float TimeItTakes;
	/// <summary>
	/// Not set in Start, so unless other code assigns it, it keeps the float default of 0 and every
	/// hit passes the distance check in InstantiateBlock.
	/// </summary>
	public static float minDistanceToBuild;
	/// <summary>
	/// Start sets it to 15. It caps the range of the place, break and pick rays but not the
	/// highlight ray.
	/// </summary>
	public static float maxDistanceToBuild;
	[Header("")]
	private RaycastHit Hit;
	/// <summary>
	/// Shared output of every raycast in this class. Each method runs its own raycast into it
	/// before reading it, so a method only sees the result of its own cast.
	/// </summary>
	private RaycastHit hit;
    [Header("Sound Collection ")]

    public AudioClip[] BackgroundMusic;
    /// <summary>
    /// A sound is picked from each of these arrays with Random.Range(0, Length). The int overload
    /// excludes the upper bound, so an index in range comes out whenever the array has clips. An
    /// empty array yields index 0, and reading it throws.
    /// </summary>
    public AudioClip[] GrassSounds;
    public AudioClip[] SandSounds;
    public AudioClip[] GravelSounds;
    public AudioClip[] StoneSounds;
    public AudioClip[] WoodSounds;
    public AudioClip[] SnowSounds;
    /// <summary>
    /// InstantiateBlock plays index 0 when the door it hits is open and index 1 otherwise, so this
    /// array needs two clips.
    /// </summary>
    public AudioClip[] DoorSounds;
    /// <summary>
    /// The index of the last clip started. FixedUpdate can leave it at -1 between tracks, and the
    /// next increment turns that into 0.
    /// </summary>
    private int currentSong;
   
    [Header("")]
	public string SelectedBlockString;
	/// <summary>
	/// Block coordinates of the block being broken in survival. They are valid only while
	/// GetPosOnce is true.
	/// </summary>
	private int hitX;
	private int hitY;
	private int hitZ;
	/// <summary>
	/// Set once the target coordinates are recorded. DestroyBlock clears it when the aimed block no
	/// longer matches them, so the next call records the new block.
	/// </summary>
	private bool GetPosOnce;
	/// <summary>
	/// Position of the chunk last used as the loading centre. Start sets it to (0, 32, 0), and
	/// UpdatePlayerPosition replaces it once the player has moved far enough.
	/// </summary>
	public Vector3 PlayerPos;
    /// <summary>
    /// Static so other scripts can toggle the fake arm. FixedUpdate copies it onto FakeArm's active
    /// state.
    /// </summary>
    public static bool ToggleFakeArm;
    public Transform FakeArm;

    /// <summary>
    /// Degrees of turn per frame for each unit of axis input. A value of 0 from the inspector
    /// becomes 5 in Start.
    /// </summary>
    public float RotateSpeed;

 	
    /// <summary>
    /// Unity calls this once before the first Update, so everything here is ready before Update or
    /// FixedUpdate read it.
    /// </summary>
    void Start()
    {
		
		// Only logs a message. The method carries on and uses Head further down.
		if (!Head) {
			Debug.Log ("Please set up your head Transform first");
		}

		if (!World) {
			World = GameObject.FindWithTag ("World").transform;
		}

		// Parks the single highlight instance at (100, 100, 100) until Update first aims it,
		// taking its rotation from this object.
		CurrentSelectedBlock = Instantiate (SelectedBlock, new Vector3 (100, 100, 100), transform.rotation);

        // currentSong is still 0 here, so this starts the first playlist clip. FixedUpdate then
        // chains the rest.
        Head.GetComponent<AudioSource>().PlayOneShot(BackgroundMusic[currentSong]);
   

		// Every place, break and pick ray uses this as its length from here on.
		maxDistanceToBuild = 15;
		
		// Called by name, first after 10 seconds and then every 5 seconds. Renaming the method
		// quietly stops the calls, because the string no longer matches.
		InvokeRepeating ("UpdatePlayerPosition",10, 5);
		
	
		// The first reference point for the chunk-distance test in UpdatePlayerPosition.
		PlayerPos = new Vector3 (0, 32, 0);

        ToggleFakeArm = true;

        // Keeps a zero inspector value from disabling rotation completely.
        if (RotateSpeed == 0)
        {
            RotateSpeed = 5;
        }
    }

	/// <summary>
	/// Runs on each physics step. It copies shared settings onto components and moves the playlist
	/// forward when a clip ends.
	/// </summary>
	void FixedUpdate()
	{
        if (ToggleFakeArm)
        {
            // SetActive is only called when the state actually differs from ToggleFakeArm.
            if (!FakeArm.gameObject.activeInHierarchy)
            {
                FakeArm.gameObject.SetActive(true);
            }
        }
        else if (FakeArm.gameObject.activeInHierarchy)
        {
            FakeArm.gameObject.SetActive(false);
        }
        // Volumes are copied from GameSettings on every step, so a settings change takes effect
        // without any event.
        Head.GetComponent<AudioSource>().volume =GameSettings.MusicVolume;
        GetComponent<AudioSource>().volume = GameSettings.SFXVolume;

        // The crosshair is the Cursor's MeshRenderer. Only the renderer is switched off, so the
        // Cursor transform still drives every ray.
        if (!GameSettings.showCrosshair)
        {
            Cursor.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            Cursor.GetComponent<MeshRenderer>().enabled = true;
        }

        // Trace with three clips, starting at index 0. When clip 0 ends, index 1 plays. When clip
        // 1 ends, index 2 plays and the index is set back to -1 in the same pass. When clip 2 ends,
        // index 0 plays again.
        if (!Head.GetComponent<AudioSource>().isPlaying)
        {
            // With a single clip the index already sits on the last clip, so no clip is started in
            // this pass. The index only wraps to -1, and clip 0 starts on the next FixedUpdate.
            if (currentSong < BackgroundMusic.Length - 1)
            {
                // The index is raised before playing, so a value of -1 left by the wrap below
                // starts clip 0.
                currentSong++;
               
                Head.GetComponent<AudioSource>().PlayOneShot(BackgroundMusic[currentSong]);
            }
            if(currentSong >= BackgroundMusic.Length - 1)
            {
                currentSong = -1;
            }
        }
    
    }


	/// <summary>
	/// Runs each frame in this order: respawn, body facing, fall recovery, block highlight,
	/// rotation input, and finally the Place, Remove and Inventory buttons.
	/// </summary>
	void Update(){

		

        if(Respawn)
        {

            // Only the height changes, so the player drops back in at the same x and z.
            transform.position = new Vector3(transform.position.x, 200, transform.position.z);
            Respawn = false;
        }

		// Using Body's own y makes the target level with Body, so Body.LookAt below turns it only
		// around the vertical axis.
		LookAt = new Vector3 (lookAt.position.x, Body.position.y, lookAt.position.z);
		
        Body.LookAt (LookAt);
     
        
		// Body.rotation is a quaternion, so this tests its y component, not an angle. The Rotate
		// call takes the quaternion's x and z components as Euler degrees, and after the level
		// LookAt above both are 0 for a pure yaw.
		if (Body.rotation.y < 0 || Body.rotation.y > 0) {
			
			Body.Rotate (new Vector3 (Body.rotation.x, 0, Body.rotation.z));
		
		}
		// Falling to y = -420 or lower puts the player back at y = 100 with the same x and z.
		if (transform.position.y <= -420) {
			transform.position = new Vector3 (transform.position.x, 100, transform.position.z);
		}

	

		// The highlight ray has no length limit, unlike the place, break and pick rays, so the
		// highlight can sit on blocks beyond maxDistanceToBuild. When this ray misses, the
		// highlight stays wherever it was.
		if (Physics.Raycast (Cursor.position, Cursor.forward, out hit, Mathf.Infinity)) {

			// Instantiated chunks carry Unity's "(Clone)" name suffix, so only spawned chunk
			// objects match this name.
			if (hit.transform.name == "Chunk(Clone)") {
				// Block types are told apart by the string their ToString returns, and GetBlock is
				// called again for each comparison. Aiming at air moves the highlight to the world
				// origin.
				if (EditTerrain.GetBlock (hit).ToString() == "BlockAir") {
					CurrentSelectedBlock.position = new Vector3 (0, 0, 0);
				}
				if (EditTerrain.GetBlock (hit).ToString() != "BlockAir") {
					// Each coordinate calls GetBlockPos(hit) again with the same hit.
					int x = EditTerrain.GetBlockPos (hit).x;
					int y = EditTerrain.GetBlockPos (hit).y;
					int z = EditTerrain.GetBlockPos (hit).z;

					CurrentSelectedBlock.position = new Vector3 (x, y, z);
				}
			}
			else{
			// Torches and stairs are not chunk blocks, so the highlight snaps to the rounded hit
			// point. For example, (3.4, 7.6, -2.5) becomes (3, 8, -2), because Mathf.Round sends
			// .5 to the even integer.
			if (hit.transform.tag == "Torch") {
				CurrentSelectedBlock.position = new Vector3 (Mathf.Round (hit.point.x), Mathf.Round (hit.point.y), Mathf.Round (hit.point.z));
			}
                if (hit.transform.tag.Contains("Stairs"))
                {
                    CurrentSelectedBlock.position = new Vector3(Mathf.Round(hit.point.x), Mathf.Round(hit.point.y), Mathf.Round(hit.point.z));
                }
            }
		} 
        // Chair mode turns the player with the Horizontal axis, with a dead zone of 0.3. An input
        // of 0.5 with RotateSpeed 5 turns 2.5 degrees per frame. Nothing happens while the
        // inventory is open.
        if (GameSettings.ChairMode)
        {
            if(!InventoryMenu.InventoryOpen)
            { 
           
                // Turning is not scaled by deltaTime, so the turn rate per second follows the
                // frame rate.
                if (Input.GetAxis("Horizontal") <= -0.3 || Input.GetAxis("Horizontal") >= 0.3)
                {

                    transform.Rotate(Vector3.up * Input.GetAxis("Horizontal") * RotateSpeed);
                }
			}
		}
        // Both branches come to the same turn about the up axis: an input of -0.4 gives down × 5 ×
        // 0.4, which is 2 degrees the other way. Inputs within ±0.1 are ignored, and this path
        // ignores the inventory and settings menus.
        if (CustomInput.GetAxis("otherAxis") <= -0.1)
        {

            transform.Rotate(Vector3.down * RotateSpeed * -CustomInput.GetAxis("otherAxis"));
        }
        if (CustomInput.GetAxis("otherAxis") >= 0.1)
        {

            transform.Rotate(Vector3.up * RotateSpeed * CustomInput.GetAxis("otherAxis"));
        }
    
       
			
        
            // Place, Remove and Inventory only act with both menus closed and
            // SetControls.ButtonsSet true. Otherwise Timer is not touched and keeps its value.
            if (!InventoryMenu.InventoryOpen)
            {
                if (!GameSettings.SettingsMenuOpen)
                {
                    // GetButtonDown fires for one frame only, so each press places at most one
                    // block or object.
                    if (CustomInput.GetButtonDown("Place") && SetControls.ButtonsSet)
                    {
                        InstantiateBlock();
                    }
                    // Timer grows by each frame's deltaTime while Remove is held, and is zeroed
                    // once it is let go. Survival breaking in DestroyBlock compares this value
                    // against the per-block times.
                    if (CustomInput.GetButton("Remove") && SetControls.ButtonsSet)
                    {

                        // The time is added before DestroyBlock runs, so the break check in this
                        // same frame already counts the current frame.
                        Timer += Time.deltaTime;

                        DestroyBlock();
                    }
                    else
                    {
                        Timer = 0;
                    }
                    // Pick-block reuses the shared hit with the build range and copies what is
                    // aimed at into InventoryMenu. Tagged objects also set a fixed slot index,
                    // while a chunk hit copies only the block's type-name string and leaves
                    // currentSlot as it is.
                    if (CustomInput.GetButtonDown("Inventory") && SetControls.ButtonsSet)
                    {
                        if (Physics.Raycast(Cursor.position, Cursor.forward, out hit, maxDistanceToBuild))
                        {


                            if (hit.transform.name == "Chunk(Clone)")
                            {

                                InventoryMenu.SelectedBlockString = EditTerrain.GetBlock(hit).ToString();

                            }
                            // The stairs tags are matched exactly here, unlike the
                            // Contains("Stairs") tests used elsewhere in this class.
                            if (hit.transform.tag == "StairsBrick")
                            {

                                InventoryMenu.SelectedBlockString = "StairsBrick";
                                InventoryMenu.currentSlot = 16;
                            }

                            if (hit.transform.tag == "StairsWood")
                            {

                                InventoryMenu.SelectedBlockString = "StairsWood";
                                InventoryMenu.currentSlot = 13;
                            }

                            if (hit.transform.tag == "StairsStone")
                            {

                                InventoryMenu.SelectedBlockString = "StairsStone";
                                InventoryMenu.currentSlot = 14;
                            }

                            if (hit.transform.tag == "StairsStoneSlab")
                            {

                                InventoryMenu.SelectedBlockString = "StairsStoneSlab";
                                InventoryMenu.currentSlot = 15;
                            }

                            if (hit.transform.tag == "Torch")
                            {

                                InventoryMenu.SelectedBlockString = "Torch";
                                InventoryMenu.currentSlot = 9;
                            }

                            if (hit.transform.tag == "Ladder")
                            {

                                InventoryMenu.SelectedBlockString = "Ladder";
                                InventoryMenu.currentSlot = 11;
                            }

                            // The || short-circuits, so the parent's tag is only read when the
                            // object's own tag is not "Door". This lets a door's child collider
                            // pick the door too.
                            if (hit.transform.tag == "Door" || hit.transform.parent.tag == "Door")
                            {


                                InventoryMenu.SelectedBlockString = "Door";
                                InventoryMenu.currentSlot = 10;

                            }


                        }
                    }

                }
            }

           
		}
	

	/// <summary>
	/// Runs on the schedule set up in Start. It casts straight down up to 1000 units and compares
	/// the chunk underneath with the stored loading centre.
	/// </summary>
	void UpdatePlayerPosition()
	{
		
		if (Physics.Raycast (transform.position, Vector3.down, out hit, 1000)) {
			if (hit.transform.name == "Chunk(Clone)") {

				// Vector3.Distance is three-dimensional, so moving between chunks stacked
				// vertically counts as well.
				if (hit.transform.position != PlayerPos) {

					float dist = Vector3.Distance (hit.transform.position, PlayerPos);

					// The distance is measured in chunk widths. If Chunk.chunkSize were 16, a
					// chunk at (32, 0, 0) against a centre of (0, 0, 0) gives 32 / 16 = 2 and
					// triggers, while (16, 0, 0) gives 1 and does not.
					if (dist / Chunk.chunkSize >= 2) {

						// The new centre is the chunk's own position, so later checks measure from
						// that chunk's origin.
						PlayerPos = new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z);

						// Resets the loading counters that live in GameSettings and LoadChunks,
						// centred on the new PlayerPos.
						GameSettings.ChunksToLoad = 15;
						LoadChunks.chunksLoaded = 0;
					}

				}
			}
		}


	}


	/// <summary>
	/// Update calls this on every frame that Remove is held, with Timer already advanced. Tagged
	/// objects are removed at once. Chunk blocks are removed at once in creative and after their
	/// MeshData time in survival. When the ray misses, TimeItTakes is zeroed.
	/// </summary>
	void DestroyBlock()
	{
		if (Physics.Raycast (Cursor.position, Cursor.forward, out hit, maxDistanceToBuild)) {
			// Hits below y = -30 are ignored, so nothing at or under that height can be broken.
			if (hit.point.y >= -30) {
                // One index is chosen per call, and every break sound in this method comes from
                // GravelSounds, whatever the material.
                int Gravel = UnityEngine.Random.Range(0, GravelSounds.Length);
                // A torch matches by either clone name or tag. Like the rails, ladder, door and
                // stairs checks below, it is removed on the first held frame, whatever the game
                // mode or Timer.
                if (hit.transform.name == "TorchPrefab" || hit.transform.name == "TorchPrefab(Clone)" || hit.transform.tag == "Torch") {
					Destroy (hit.transform.gameObject);
                    GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                    SaveLoad.save = true;
				}
				if (hit.transform.tag == "Rails") {
					Destroy (hit.transform.gameObject);
                    GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                    SaveLoad.save = true;
				}
                if (hit.transform.tag == "Ladder")
                {
                    Destroy(hit.transform.gameObject);
                    GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                    SaveLoad.save = true;
                }
                // Destroys the object that the doorscript names in ParentToDestroy, not just the
                // collider that was hit.
                if (hit.transform.tag == "Door") {
					Destroy (hit.transform.GetComponent<doorscript>().ParentToDestroy.gameObject);
                    GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                    SaveLoad.save = true;
                }

                // Destroy is deferred to the end of the frame, so hit.transform and its parent can
                // still be read by the checks below. If both this and the next check match, both
                // the parent and the hit object are queued for destruction.
                if (hit.transform.parent.tag.Contains("Stairs"))
                {
                    Destroy(hit.transform.parent.gameObject);
                    GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                    SaveLoad.save = true;
                }
                if (hit.transform.tag.Contains("Stairs"))
                {
                    Destroy(hit.transform.gameObject);
                    GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                    SaveLoad.save = true;
                }
                // Survival only handles chunk blocks whose type name appears in this chain.
                // Others, such as BlockBrickStone or the colour blocks, match no branch and are
                // left in place. The log call runs on every held frame.
                if (GameSettings.Survival)
                {
                    Debug.Log("Survival?");
                    if (hit.transform.name == "Chunk(Clone)")
                    {
                        // Pattern shared by every branch below. The first call records the block's
                        // coordinates. While the aim stays on them, each frame checks Timer
                        // against the block's time and returns. Aiming at a different block falls
                        // through to the reset under the if chain. With a break time of 1 s at 60
                        // fps, about 60 held frames remove the block.
                        if (EditTerrain.GetBlock(hit).ToString() == "BlockGrass" || EditTerrain.GetBlock(hit).ToString() == "BlockGrassDirt")
                        {
                            
                            // The effect clone is spawned at the block position, taking this
                            // object's rotation.
                            Transform clone = Instantiate(DestroyAnim, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), transform.rotation);

                            TimeItTakes = MeshData.GrassTime;
                            // Coordinates are only recorded when none are held. After a break they
                            // stay on the removed block, so the next frame's different target
                            // takes the reset path and the frame after that records it.
                            if (!GetPosOnce)
                            {
                                hitX = EditTerrain.GetBlockPos(hit).x;
                                hitY = EditTerrain.GetBlockPos(hit).y;
                                hitZ = EditTerrain.GetBlockPos(hit).z;
                                GetPosOnce = true;
                            }
                            if (hitX == EditTerrain.GetBlockPos(hit).x)
                            {
                                if (hitY == EditTerrain.GetBlockPos(hit).y)
                                {
                                    if (hitZ == EditTerrain.GetBlockPos(hit).z)
                                    {

                                        if (Timer >= MeshData.GrassTime)
                                        {
                                            Debug.Log("Done");

                                            // The hit block becomes air. Timer is zeroed and
                                            // GetPosOnce stays set, which is why the reset path
                                            // runs on the following frame.
                                            EditTerrain.SetBlock(hit, new BlockAir());
                                            GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                                            Timer = 0;

                                        }
                                        // The clone made on this call goes at the end of the
                                        // frame, so clones do not pile up while Remove is held.
                                        Destroy(clone.gameObject);
                                        return;



                                    }
                                }
                            }
                            // Reached when the aimed block differs from the recorded one. The
                            // clone is removed, the record is cleared and Timer restarts, so
                            // progress made on one block never carries over to another.
                            Destroy(clone.gameObject);
                            GetPosOnce = false;
                            Timer = 0;
                        }
                        else if (EditTerrain.GetBlock(hit).ToString() == "BlockCobbleStone" || EditTerrain.GetBlock(hit).ToString() == "Block")
                        {
                            
                              
                                Transform clone = Instantiate(DestroyAnim, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), transform.rotation);

                            TimeItTakes = MeshData.CobbleStoneTime;
                            if (!GetPosOnce)
                            {
                                hitX = EditTerrain.GetBlockPos(hit).x;
                                hitY = EditTerrain.GetBlockPos(hit).y;
                                hitZ = EditTerrain.GetBlockPos(hit).z;
                                GetPosOnce = true;
                            }
                            if (hitX == EditTerrain.GetBlockPos(hit).x)
                            {
                                if (hitY == EditTerrain.GetBlockPos(hit).y)
                                {
                                    if (hitZ == EditTerrain.GetBlockPos(hit).z)
                                    {

                                        if (Timer >= MeshData.CobbleStoneTime)
                                        {

                                            EditTerrain.SetBlock(hit, new BlockAir());
                                            GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                                            Timer = 0;

                                        }
                                        Destroy(clone.gameObject);
                                        return;



                                    }
                                }
                            }
                            Destroy(clone.gameObject);
                            GetPosOnce = false;
                            Timer = 0;
                        }
                        else if (EditTerrain.GetBlock(hit).ToString() == "BlockGlass" || EditTerrain.GetBlock(hit).ToString() == "BlockGlassDirt")
                        {

                            Transform clone = Instantiate(DestroyAnim, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), transform.rotation);
                            TimeItTakes = MeshData.GlassTime;
                            if (!GetPosOnce)
                            {
                                hitX = EditTerrain.GetBlockPos(hit).x;
                                hitY = EditTerrain.GetBlockPos(hit).y;
                                hitZ = EditTerrain.GetBlockPos(hit).z;
                                GetPosOnce = true;
                            }
                            if (hitX == EditTerrain.GetBlockPos(hit).x)
                            {
                                if (hitY == EditTerrain.GetBlockPos(hit).y)
                                {
                                    if (hitZ == EditTerrain.GetBlockPos(hit).z)
                                    {

                                        if (Timer >= MeshData.GlassTime)
                                        {

                                            EditTerrain.SetBlock(hit, new BlockAir());
                                            GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                                            Timer = 0;

                                        }
                                        Destroy(clone.gameObject);
                                        return;



                                    }
                                }
                            }
                            Destroy(clone.gameObject);
                            GetPosOnce = false;
                            Timer = 0;
                        }
                        else if (EditTerrain.GetBlock(hit).ToString() == "BlockGravel")
                        {

                            Transform clone = Instantiate(DestroyAnim, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), transform.rotation);
                            TimeItTakes = MeshData.GravelTime;
                            if (!GetPosOnce)
                            {
                                hitX = EditTerrain.GetBlockPos(hit).x;
                                hitY = EditTerrain.GetBlockPos(hit).y;
                                hitZ = EditTerrain.GetBlockPos(hit).z;
                                GetPosOnce = true;
                            }
                            if (hitX == EditTerrain.GetBlockPos(hit).x)
                            {
                                if (hitY == EditTerrain.GetBlockPos(hit).y)
                                {
                                    if (hitZ == EditTerrain.GetBlockPos(hit).z)
                                    {

                                        if (Timer >= MeshData.GravelTime)
                                        {

                                            EditTerrain.SetBlock(hit, new BlockAir());
                                            GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                                            Timer = 0;

                                        }
                                        Destroy(clone.gameObject);
                                        return;

                                    }
                                }
                            }
                            Destroy(clone.gameObject);
                            GetPosOnce = false;
                            Timer = 0;
                        }
                        else if (EditTerrain.GetBlock(hit).ToString() == "BlockLeaves")
                        {

                            Transform clone = Instantiate(DestroyAnim, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), transform.rotation);
                            TimeItTakes = MeshData.LeavesTime;
                            if (!GetPosOnce)
                            {
                                hitX = EditTerrain.GetBlockPos(hit).x;
                                hitY = EditTerrain.GetBlockPos(hit).y;
                                hitZ = EditTerrain.GetBlockPos(hit).z;
                                GetPosOnce = true;
                            }
                            if (hitX == EditTerrain.GetBlockPos(hit).x)
                            {
                                if (hitY == EditTerrain.GetBlockPos(hit).y)
                                {
                                    if (hitZ == EditTerrain.GetBlockPos(hit).z)
                                    {

                                        if (Timer >= MeshData.LeavesTime)
                                        {

                                            EditTerrain.SetBlock(hit, new BlockAir());
                                            GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                                            Timer = 0;

                                        }
                                        Destroy(clone.gameObject);
                                        return;

                                    }
                                }
                            }
                            Destroy(clone.gameObject);
                            GetPosOnce = false;
                            Timer = 0;
                        }
                        else if (EditTerrain.GetBlock(hit).ToString() == "BlockOakPlank")
                        {

                            Transform clone = Instantiate(DestroyAnim, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), transform.rotation);
                            TimeItTakes = MeshData.PlankTime;
                            if (!GetPosOnce)
                            {
                                hitX = EditTerrain.GetBlockPos(hit).x;
                                hitY = EditTerrain.GetBlockPos(hit).y;
                                hitZ = EditTerrain.GetBlockPos(hit).z;
                                GetPosOnce = true;
                            }
                            if (hitX == EditTerrain.GetBlockPos(hit).x)
                            {
                                if (hitY == EditTerrain.GetBlockPos(hit).y)
                                {
                                    if (hitZ == EditTerrain.GetBlockPos(hit).z)
                                    {

                                        if (Timer >= MeshData.PlankTime)
                                        {

                                            EditTerrain.SetBlock(hit, new BlockAir());
                                            GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                                            Timer = 0;

                                        }
                                        Destroy(clone.gameObject);
                                        return;

                                    }
                                }
                            }
                            Destroy(clone.gameObject);
                            GetPosOnce = false;
                            Timer = 0;
                        }
                        else if (EditTerrain.GetBlock(hit).ToString() == "BlockSand")
                        {

                            Transform clone = Instantiate(DestroyAnim, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), transform.rotation);
                            TimeItTakes = MeshData.SandTime;
                            if (!GetPosOnce)
                            {
                                hitX = EditTerrain.GetBlockPos(hit).x;
                                hitY = EditTerrain.GetBlockPos(hit).y;
                                hitZ = EditTerrain.GetBlockPos(hit).z;
                                GetPosOnce = true;
                            }
                            if (hitX == EditTerrain.GetBlockPos(hit).x)
                            {
                                if (hitY == EditTerrain.GetBlockPos(hit).y)
                                {
                                    if (hitZ == EditTerrain.GetBlockPos(hit).z)
                                    {

                                        if (Timer >= MeshData.SandTime)
                                        {

                                            EditTerrain.SetBlock(hit, new BlockAir());
                                            GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                                            Timer = 0;

                                        }
                                        Destroy(clone.gameObject);
                                        return;



                                    }
                                }
                            }
                            Destroy(clone.gameObject);
                            GetPosOnce = false;
                            Timer = 0;
                        }

                        else if (EditTerrain.GetBlock(hit).ToString() == "BlockStoneCoal")
                        {

                            Transform clone = Instantiate(DestroyAnim, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), transform.rotation);
                            TimeItTakes = MeshData.CoalTime;
                            if (!GetPosOnce)
                            {
                                hitX = EditTerrain.GetBlockPos(hit).x;
                                hitY = EditTerrain.GetBlockPos(hit).y;
                                hitZ = EditTerrain.GetBlockPos(hit).z;
                                GetPosOnce = true;
                            }
                            if (hitX == EditTerrain.GetBlockPos(hit).x)
                            {
                                if (hitY == EditTerrain.GetBlockPos(hit).y)
                                {
                                    if (hitZ == EditTerrain.GetBlockPos(hit).z)
                                    {

                                        if (Timer >= MeshData.CoalTime)
                                        {

                                            EditTerrain.SetBlock(hit, new BlockAir());
                                            GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                                            Timer = 0;

                                        }
                                        Destroy(clone.gameObject);
                                        return;



                                    }
                                }
                            }
                            Destroy(clone.gameObject);
                            GetPosOnce = false;
                            Timer = 0;
                        }
                        else if (EditTerrain.GetBlock(hit).ToString() == "BlockStoneSilver")
                        {

                            Transform clone = Instantiate(DestroyAnim, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), transform.rotation);
                            TimeItTakes = MeshData.SilverTime;
                            if (!GetPosOnce)
                            {
                                hitX = EditTerrain.GetBlockPos(hit).x;
                                hitY = EditTerrain.GetBlockPos(hit).y;
                                hitZ = EditTerrain.GetBlockPos(hit).z;
                                GetPosOnce = true;
                            }
                            if (hitX == EditTerrain.GetBlockPos(hit).x)
                            {
                                if (hitY == EditTerrain.GetBlockPos(hit).y)
                                {
                                    if (hitZ == EditTerrain.GetBlockPos(hit).z)
                                    {

                                        if (Timer >= MeshData.SilverTime)
                                        {

                                            EditTerrain.SetBlock(hit, new BlockAir());
                                            GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                                            Timer = 0;

                                        }
                                        Destroy(clone.gameObject);
                                        return;



                                    }
                                }
                            }
                            Destroy(clone.gameObject);
                            GetPosOnce = false;
                            Timer = 0;
                        }
                        else if (EditTerrain.GetBlock(hit).ToString() == "BlockStoneGold")
                        {

                            Transform clone = Instantiate(DestroyAnim, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), transform.rotation);
                            TimeItTakes = MeshData.GoldTime;
                            if (!GetPosOnce)
                            {
                                hitX = EditTerrain.GetBlockPos(hit).x;
                                hitY = EditTerrain.GetBlockPos(hit).y;
                                hitZ = EditTerrain.GetBlockPos(hit).z;
                                GetPosOnce = true;
                            }
                            if (hitX == EditTerrain.GetBlockPos(hit).x)
                            {
                                if (hitY == EditTerrain.GetBlockPos(hit).y)
                                {
                                    if (hitZ == EditTerrain.GetBlockPos(hit).z)
                                    {

                                        if (Timer >= MeshData.GoldTime)
                                        {

                                            EditTerrain.SetBlock(hit, new BlockAir());
                                            GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                                            Timer = 0;

                                        }
                                        Destroy(clone.gameObject);
                                        return;



                                    }
                                }
                            }
                            Destroy(clone.gameObject);
                            GetPosOnce = false;
                            Timer = 0;
                        }
                        else if (EditTerrain.GetBlock(hit).ToString() == "BlockStoneSlab")
                        {

                            Transform clone = Instantiate(DestroyAnim, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), transform.rotation);
                            TimeItTakes = MeshData.StoneTime;
                            if (!GetPosOnce)
                            {
                                hitX = EditTerrain.GetBlockPos(hit).x;
                                hitY = EditTerrain.GetBlockPos(hit).y;
                                hitZ = EditTerrain.GetBlockPos(hit).z;
                                GetPosOnce = true;
                            }
                            if (hitX == EditTerrain.GetBlockPos(hit).x)
                            {
                                if (hitY == EditTerrain.GetBlockPos(hit).y)
                                {
                                    if (hitZ == EditTerrain.GetBlockPos(hit).z)
                                    {

                                        if (Timer >= MeshData.StoneTime)
                                        {

                                            EditTerrain.SetBlock(hit, new BlockAir());
                                            GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                                            Timer = 0;

                                        }
                                        Destroy(clone.gameObject);
                                        return;



                                    }
                                }
                            }
                            Destroy(clone.gameObject);
                            GetPosOnce = false;
                            Timer = 0;
                        }
                        else if (EditTerrain.GetBlock(hit).ToString() == "BlockWood")
                        {

                            Transform clone = Instantiate(DestroyAnim, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), transform.rotation);
                            TimeItTakes = MeshData.WoodTime;
                            if (!GetPosOnce)
                            {
                                hitX = EditTerrain.GetBlockPos(hit).x;
                                hitY = EditTerrain.GetBlockPos(hit).y;
                                hitZ = EditTerrain.GetBlockPos(hit).z;
                                GetPosOnce = true;
                            }
                            if (hitX == EditTerrain.GetBlockPos(hit).x)
                            {
                                if (hitY == EditTerrain.GetBlockPos(hit).y)
                                {
                                    if (hitZ == EditTerrain.GetBlockPos(hit).z)
                                    {

                                        if (Timer >= MeshData.WoodTime)
                                        {

                                            EditTerrain.SetBlock(hit, new BlockAir());
                                            GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                                            Timer = 0;

                                        }
                                        Destroy(clone.gameObject);
                                        return;



                                    }
                                }
                            }
                            Destroy(clone.gameObject);
                            GetPosOnce = false;
                            Timer = 0;
                        }

                    }
                }
                else if (GameSettings.Creative)

                {
                    // DestroyBlock runs on every held frame, but GetButtonDown limits creative to
                    // one block per press, with no wait. This path makes no chunk-name check and
                    // sets whatever the ray hit to air.
                    if (CustomInput.GetButtonDown("Remove"))
                    {
                        EditTerrain.SetBlock(hit, new BlockAir());
                        GetComponent<AudioSource>().PlayOneShot(GravelSounds[Gravel]);
                    }
                }
			}
		} 
        
        
        
        
        else {
			// Only a missed break ray reaches this. A hit below y = -30 leaves TimeItTakes
			// unchanged.
			TimeItTakes = 0;
        }
	}

	/// <summary>
	/// Update calls this once per Place press. The hit is checked against the build distances, a
	/// hit door is toggled, and then whatever InventoryMenu.SelectedBlockString names is placed,
	/// unless the hit object is tagged Door, Ladder, Torch or Grass.
	/// </summary>
	void InstantiateBlock()
	{
		if (Physics.Raycast (Cursor.position, Cursor.forward, out hit, maxDistanceToBuild)) {
			
			// The distance is measured from the player to the hit point. With minDistanceToBuild
			// at its default 0, every hit within range passes.
			float Distance = Vector3.Distance (hit.point, transform.position);
			if (Distance >= minDistanceToBuild) {
				if (hit.transform.tag == "Door") {
					// Only the Interact flag is set here, and the doorscript acts on it. The open
					// state is read before that, so an open door plays DoorSounds[0] and a closed
					// one plays DoorSounds[1].
					if (hit.transform.GetComponent<doorscript> ().open) {
						hit.transform.GetComponent<doorscript> ().Interact = true;
                        GetComponent<AudioSource>().PlayOneShot(DoorSounds[0]);

                    } else {

						hit.transform.GetComponent<doorscript> ().Interact = true;
                        GetComponent<AudioSource>().PlayOneShot(DoorSounds[1]);
                    }
				}
				// Every placement below, blocks and prefabs alike, sits inside this test, so
				// aiming at a door, ladder, torch or Grass-tagged object places nothing. Objects
				// tagged with a stairs tag are not excluded.
				if (hit.transform.tag != "Door" && hit.transform.tag != "Ladder" && hit.transform.tag != "Torch" && hit.transform.tag != "Grass") {
					// The selections are separate ifs rather than else-ifs. Each compares a
					// different string, so at most one of them fires per press.
					if (InventoryMenu.SelectedBlockString == "BlockCobbleStone" || InventoryMenu.SelectedBlockString == "Block") {
						// Every chunk-block placement passes true as SetBlock's third argument,
						// and "Block" and "BlockCobbleStone" both place cobblestone.
						EditTerrain.SetBlock (hit, new BlockCobbleStone(), true);
                        int Stone = UnityEngine.Random.Range(0, StoneSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(StoneSounds[Stone]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockGrass") {
						EditTerrain.SetBlock (hit, new BlockGrass(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockGrassDirt") {
						EditTerrain.SetBlock (hit, new BlockGrassDirt(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockGlass") {
						// Glass placement plays from SnowSounds.
						EditTerrain.SetBlock (hit, new BlockGlass(), true);
                        int Snow = UnityEngine.Random.Range(0, SnowSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(SnowSounds[Snow]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockWood") {
						EditTerrain.SetBlock (hit, new BlockWood(), true);
                        int Wood = UnityEngine.Random.Range(0, WoodSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(WoodSounds[Wood]);
                    }

					if (InventoryMenu.SelectedBlockString == "BlockLeaves") {
						EditTerrain.SetBlock (hit, new BlockLeaves(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockOakPlank") {
						EditTerrain.SetBlock (hit, new BlockOakPlank(), true);
                        int Wood = UnityEngine.Random.Range(0, WoodSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(WoodSounds[Wood]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockBrickStone") {
						EditTerrain.SetBlock (hit, new BlockBrickStone(), true);
                        int Stone = UnityEngine.Random.Range(0, StoneSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(StoneSounds[Stone]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockStoneSlab") {
						EditTerrain.SetBlock (hit, new BlockStoneSlab(), true);
                        int Stone = UnityEngine.Random.Range(0, StoneSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(StoneSounds[Stone]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockSand") {
						EditTerrain.SetBlock (hit, new BlockSand(), true);
                        int Sand = UnityEngine.Random.Range(0, SandSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(SandSounds[Sand]);
                    }
					if (InventoryMenu.SelectedBlockString == "Torch") {

						// Only faces whose normal component is exactly ±1 match, so the torch side
						// is picked by the face that was hit. A normal of (1, 0, 0) with
						// GetBlockPos at (4, 10, 7) puts the torch at (4.55, 10, 7).
						Vector3 normPoint = new Vector3 (hit.normal.x, hit.normal.y, hit.normal.z);

						if (normPoint.x >= 1) {
							Transform clone = Instantiate (TorchPrefab, new Vector3 (EditTerrain.GetBlockPos(hit).x+0.55f, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
							clone.parent = Container.transform;
						}
						if (normPoint.x <= -1) {
							Transform clone = Instantiate (TorchPrefab, new Vector3 (EditTerrain.GetBlockPos(hit).x-0.55f, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
							clone.parent = Container.transform;
						}
						if (normPoint.z >= 1) {
							Transform clone = Instantiate (TorchPrefab, new Vector3 (EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z+0.55f), TorchPrefab.rotation);
							clone.parent = Container.transform;
						}
						if (normPoint.z <= -1) {
							Transform clone = Instantiate (TorchPrefab, new Vector3 (EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z-0.55f), TorchPrefab.rotation);
							clone.parent = Container.transform;
						}
						// Top faces raise the torch 0.8 instead of pushing it out 0.55. A bottom
						// face (normal y = -1) spawns no torch, but the sound and the save flag
						// below still fire.
						if (normPoint.y >= 1) {
							Transform clone = Instantiate (TorchPrefab, new Vector3 (EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y+0.8f, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
							clone.parent = Container.transform;
						}
                       
                    int Snow = UnityEngine.Random.Range(0, SnowSounds.Length);
                    GetComponent<AudioSource>().PlayOneShot(SnowSounds[Snow]);
                    SaveLoad.save = true;
                    }

                if (InventoryMenu.SelectedBlockString == "Door") {

					Vector3 normPoint = new Vector3 (hit.normal.x, hit.normal.y, hit.normal.z);

                    // Only the x and z of this vector are compared. They point from the hit point
                    // to the player, and the y component is the player's height, not a difference.
                    Vector3 dir = new Vector3(transform.position.x - hit.point.x, transform.position.y, transform.position.z - hit.point.z);

                    // A door is only placed on a top face, 1.5 units above the block. It is turned
                    // 90 degrees when the player is further off along x than along z. On an exact
                    // tie neither branch spawns a door, yet the sound plays and the save flag is
                    // still set.
                    if(Mathf.Abs(dir.x ) > Mathf.Abs(dir.z))
                    {
                        if (normPoint.y >= 1)
                        {
                            Transform clone = Instantiate(DoorPrefab, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1.5f, EditTerrain.GetBlockPos(hit).z), DoorPrefab.rotation);
                            clone.Rotate(0, 90, 0);
                            clone.parent = Container.transform;
                        }
                    } else if (Mathf.Abs(dir.x) < Mathf.Abs(dir.z))
                    {
                        if (normPoint.y >= 1)
                        {
                            Transform clone = Instantiate(DoorPrefab, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1.5f, EditTerrain.GetBlockPos(hit).z), DoorPrefab.rotation);
                            clone.Rotate(0, 0 , 0);
                            clone.parent = Container.transform;
                        }

                    }

                    int Wood = UnityEngine.Random.Range(0, WoodSounds.Length);
                    GetComponent<AudioSource>().PlayOneShot(WoodSounds[Wood]);
                    SaveLoad.save = true;
                }
                if (InventoryMenu.SelectedBlockString == "Ladder")
                {

                    // Ladders go on side faces only, pushed 0.55 out along the normal and based on
                    // TorchPrefab's rotation. Faces along z get an extra 90-degree turn, and a top
                    // face spawns nothing.
                    Vector3 normPoint = new Vector3(hit.normal.x, hit.normal.y, hit.normal.z);

                    
                        if (normPoint.x >= 1)
                        {
                            Transform clone = Instantiate(LadderPrefab, new Vector3(EditTerrain.GetBlockPos(hit).x + 0.55f, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                            clone.parent = Container.transform;
                        }
                        if (normPoint.x <= -1)
                        {
                            Transform clone = Instantiate(LadderPrefab, new Vector3(EditTerrain.GetBlockPos(hit).x - 0.55f, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                            clone.parent = Container.transform;
                        }
                        if (normPoint.z >= 1)
                        {
                            Transform clone = Instantiate(LadderPrefab, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z + 0.55f), TorchPrefab.rotation);
                            clone.Rotate(0, 90, 0);
                            clone.parent = Container.transform;
                        }
                        if (normPoint.z <= -1)
                        {
                            Transform clone = Instantiate(LadderPrefab, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z - 0.55f), TorchPrefab.rotation);
                            clone.Rotate(0, 90, 0);
                            clone.parent = Container.transform;
                        }
                        int Wood = UnityEngine.Random.Range(0, WoodSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(WoodSounds[Wood]);
                        SaveLoad.save = true;

                }
                // Side faces place the stairs one full block out along the normal, turned 90, -90,
                // 0 or 180 degrees for +x, -x, +z and -z. Top faces place them one block up,
                // facing along the axis on which the player is further from the hit point.
                if (InventoryMenu.SelectedBlockString == "StairsWood")
                {

                    Vector3 normPoint = new Vector3(hit.normal.x, hit.normal.y, hit.normal.z);
                    Vector3 dir = new Vector3(transform.position.x - hit.point.x, transform.position.y, transform.position.z - hit.point.z);

                    if (normPoint.x >= 1)
                        {
                            Transform clone = Instantiate(StairsWood, new Vector3(EditTerrain.GetBlockPos(hit).x + 1, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                        clone.Rotate(0, 90, 0);
                        clone.parent = Container.transform;
                        }
                        if (normPoint.x <= -1)
                        {
                            Transform clone = Instantiate(StairsWood, new Vector3(EditTerrain.GetBlockPos(hit).x - 1, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                            clone.Rotate(0, -90, 0);
                        clone.parent = Container.transform;
                        }
                        if (normPoint.z >= 1)
                        {
                            Transform clone = Instantiate(StairsWood, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z + 1), TorchPrefab.rotation);
                            clone.parent = Container.transform;
                        clone.Rotate(0, 0, 0);
                    }
                        if (normPoint.z <= -1)
                        {
                            Transform clone = Instantiate(StairsWood, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z - 1), TorchPrefab.rotation);
                            clone.parent = Container.transform;
                        clone.Rotate(0, 180, 0);
                    }
                    if (normPoint.y >= 1)
                    {
                        // For example, the player at x 10, z 2 and the hit at x 4, z 3 give dir
                        // (6, _, -1). |6| > |1| and 6 > 0, so the stairs turn 90 degrees. On an
                        // exact tie, or with a zero component on the chosen axis, nothing spawns.
                        if (Mathf.Abs(dir.x) > Mathf.Abs(dir.z))
                        {
                            if (dir.x > 0)
                            {
                                Transform clone = Instantiate(StairsWood, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, 90, 0);
                                clone.parent = Container.transform;
                            }
                            if (dir.x < 0)
                            {
                                Transform clone = Instantiate(StairsWood, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, -90, 0);
                                clone.parent = Container.transform;
                            }
                        }
                        else if (Mathf.Abs(dir.z) > Mathf.Abs(dir.x))
                        {
                            if (dir.z > 0)
                            {
                                Transform clone = Instantiate(StairsWood, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, 0, 0);
                                clone.parent = Container.transform;
                            }
                            if (dir.z < 0)
                            {
                                Transform clone = Instantiate(StairsWood, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, 180, 0);
                                clone.parent = Container.transform;
                            }
                        }
                    }
                    int Wood = UnityEngine.Random.Range(0, WoodSounds.Length);
                    GetComponent<AudioSource>().PlayOneShot(WoodSounds[Wood]);
                    SaveLoad.save = true;
                }
                // Stone stairs follow the same face and direction rules as the wooden stairs, with
                // stone sounds.
                if (InventoryMenu.SelectedBlockString == "StairsStone")
                {

                    Vector3 normPoint = new Vector3(hit.normal.x, hit.normal.y, hit.normal.z);
                    Vector3 dir = new Vector3(transform.position.x - hit.point.x, transform.position.y, transform.position.z - hit.point.z);

                    if (normPoint.x >= 1)
                    {
                        Transform clone = Instantiate(StairsStone, new Vector3(EditTerrain.GetBlockPos(hit).x + 1, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                        clone.Rotate(0, 90, 0);
                        clone.parent = Container.transform;
                    }
                    if (normPoint.x <= -1)
                    {
                        Transform clone = Instantiate(StairsStone, new Vector3(EditTerrain.GetBlockPos(hit).x - 1, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                        clone.Rotate(0, -90, 0);
                        clone.parent = Container.transform;
                    }
                    if (normPoint.z >= 1)
                    {
                        Transform clone = Instantiate(StairsStone, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z + 1), TorchPrefab.rotation);
                        clone.parent = Container.transform;
                        clone.Rotate(0, 0, 0);
                    }
                    if (normPoint.z <= -1)
                    {
                        Transform clone = Instantiate(StairsStone, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z - 1), TorchPrefab.rotation);
                        clone.parent = Container.transform;
                        clone.Rotate(0, 180, 0);
                    }
                    if (normPoint.y >= 1)
                    {
                        if (Mathf.Abs(dir.x) > Mathf.Abs(dir.z))
                        {
                            if (dir.x > 0)
                            {
                                Transform clone = Instantiate(StairsStone, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, 90, 0);
                                clone.parent = Container.transform;
                            }
                            if (dir.x < 0)
                            {
                                Transform clone = Instantiate(StairsStone, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, -90, 0);
                                clone.parent = Container.transform;
                            }
                        }
                        else if (Mathf.Abs(dir.z) > Mathf.Abs(dir.x))
                        {
                            if (dir.z > 0)
                            {
                                Transform clone = Instantiate(StairsStone, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, 0, 0);
                                clone.parent = Container.transform;
                            }
                            if (dir.z < 0)
                            {
                                Transform clone = Instantiate(StairsStone, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, 180, 0);
                                clone.parent = Container.transform;
                            }
                        }
                    }
                    int Stone = UnityEngine.Random.Range(0, StoneSounds.Length);
                    GetComponent<AudioSource>().PlayOneShot(StoneSounds[Stone]);
                    SaveLoad.save = true;
                }
                // Stone-slab stairs follow the same placement and turning rules as the wooden
                // stairs.
                if (InventoryMenu.SelectedBlockString == "StairsStoneSlab")
                {

                    Vector3 normPoint = new Vector3(hit.normal.x, hit.normal.y, hit.normal.z);
                    Vector3 dir = new Vector3(transform.position.x - hit.point.x, transform.position.y, transform.position.z - hit.point.z);

                    if (normPoint.x >= 1)
                    {
                        Transform clone = Instantiate(StairsStoneSlab, new Vector3(EditTerrain.GetBlockPos(hit).x + 1, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                        clone.Rotate(0, 90, 0);
                        clone.parent = Container.transform;
                    }
                    if (normPoint.x <= -1)
                    {
                        Transform clone = Instantiate(StairsStoneSlab, new Vector3(EditTerrain.GetBlockPos(hit).x - 1, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                        clone.Rotate(0, -90, 0);
                        clone.parent = Container.transform;
                    }
                    if (normPoint.z >= 1)
                    {
                        Transform clone = Instantiate(StairsStoneSlab, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z + 1), TorchPrefab.rotation);
                        clone.parent = Container.transform;
                        clone.Rotate(0, 0, 0);
                    }
                    if (normPoint.z <= -1)
                    {
                        Transform clone = Instantiate(StairsStoneSlab, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z - 1), TorchPrefab.rotation);
                        clone.parent = Container.transform;
                        clone.Rotate(0, 180, 0);
                    }
                    if (normPoint.y >= 1)
                    {
                        if (Mathf.Abs(dir.x) > Mathf.Abs(dir.z))
                        {
                            if (dir.x > 0)
                            {
                                Transform clone = Instantiate(StairsStoneSlab, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, 90, 0);
                                clone.parent = Container.transform;
                            }
                            if (dir.x < 0)
                            {
                                Transform clone = Instantiate(StairsStoneSlab, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, -90, 0);
                                clone.parent = Container.transform;
                            }
                        }
                        else if (Mathf.Abs(dir.z) > Mathf.Abs(dir.x))
                        {
                            if (dir.z > 0)
                            {
                                Transform clone = Instantiate(StairsStoneSlab, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, 0, 0);
                                clone.parent = Container.transform;
                            }
                            if (dir.z < 0)
                            {
                                Transform clone = Instantiate(StairsStoneSlab, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, 180, 0);
                                clone.parent = Container.transform;
                            }
                        }
                    }
                    int Stone = UnityEngine.Random.Range(0, StoneSounds.Length);
                    GetComponent<AudioSource>().PlayOneShot(StoneSounds[Stone]);
                    SaveLoad.save = true;
                }
                // Brick stairs follow the same placement and turning rules as the wooden stairs.
                if (InventoryMenu.SelectedBlockString == "StairsBrick")
                {

                    Vector3 normPoint = new Vector3(hit.normal.x, hit.normal.y, hit.normal.z);
                    Vector3 dir = new Vector3(transform.position.x - hit.point.x, transform.position.y, transform.position.z - hit.point.z);

                    if (normPoint.x >= 1)
                    {
                        Transform clone = Instantiate(StairsBrick, new Vector3(EditTerrain.GetBlockPos(hit).x + 1, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                        clone.Rotate(0, 90, 0);
                        clone.parent = Container.transform;
                    }
                    if (normPoint.x <= -1)
                    {
                        Transform clone = Instantiate(StairsBrick, new Vector3(EditTerrain.GetBlockPos(hit).x - 1, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                        clone.Rotate(0, -90, 0);
                        clone.parent = Container.transform;
                    }
                    if (normPoint.z >= 1)
                    {
                        Transform clone = Instantiate(StairsBrick, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z + 1), TorchPrefab.rotation);
                        clone.parent = Container.transform;
                        clone.Rotate(0, 0, 0);
                    }
                    if (normPoint.z <= -1)
                    {
                        Transform clone = Instantiate(StairsBrick, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y, EditTerrain.GetBlockPos(hit).z - 1), TorchPrefab.rotation);
                        clone.parent = Container.transform;
                        clone.Rotate(0, 180, 0);
                    }
                    if (normPoint.y >= 1)
                    {
                        if (Mathf.Abs(dir.x) > Mathf.Abs(dir.z))
                        {
                            if (dir.x > 0)
                            {
                                Transform clone = Instantiate(StairsBrick, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, 90, 0);
                                clone.parent = Container.transform;
                            }
                            if (dir.x < 0)
                            {
                                Transform clone = Instantiate(StairsBrick, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, -90, 0);
                                clone.parent = Container.transform;
                            }
                        }
                        else if (Mathf.Abs(dir.z) > Mathf.Abs(dir.x))
                        {
                            if (dir.z > 0)
                            {
                                Transform clone = Instantiate(StairsBrick, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, 0, 0);
                                clone.parent = Container.transform;
                            }
                            if (dir.z < 0)
                            {
                                Transform clone = Instantiate(StairsBrick, new Vector3(EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y + 1, EditTerrain.GetBlockPos(hit).z), TorchPrefab.rotation);
                                clone.Rotate(0, 180, 0);
                                clone.parent = Container.transform;
                            }
                        }
                    }
                    int Stone = UnityEngine.Random.Range(0, StoneSounds.Length);
                    GetComponent<AudioSource>().PlayOneShot(StoneSounds[Stone]);
                    SaveLoad.save = true;
                }
                // Gravel and the three ore blocks are placed through EditTerrain and all play from
                // StoneSounds.
                if (InventoryMenu.SelectedBlockString == "BlockGravel") {
						EditTerrain.SetBlock (hit, new BlockGravel(), true);
						int Stone = UnityEngine.Random.Range (0, StoneSounds.Length);
						GetComponent<AudioSource>().PlayOneShot(StoneSounds [Stone]);
					}
					if (InventoryMenu.SelectedBlockString == "BlockStoneGold") {
						EditTerrain.SetBlock (hit, new BlockStoneGold(), true);
						int Stone = UnityEngine.Random.Range (0, StoneSounds.Length);
						GetComponent<AudioSource>().PlayOneShot(StoneSounds [Stone]);
					}
					if (InventoryMenu.SelectedBlockString == "BlockStoneCoal") {
						EditTerrain.SetBlock (hit, new BlockStoneCoal(), true);
						int Stone = UnityEngine.Random.Range (0, StoneSounds.Length);
						GetComponent<AudioSource>().PlayOneShot(StoneSounds [Stone]);
					}
					if (InventoryMenu.SelectedBlockString == "BlockStoneSilver") {
						EditTerrain.SetBlock (hit, new BlockStoneSilver(), true);
						int Stone = UnityEngine.Random.Range (0, StoneSounds.Length);
						GetComponent<AudioSource>().PlayOneShot(StoneSounds [Stone]);
					}

					// Track is placed half a unit above GetBlockPos with the prefab's own
					// rotation. SetParent with one argument keeps the world position, the same as
					// assigning parent directly.
					if (InventoryMenu.SelectedBlockString == "StraightTrack") {

						Transform clone = Instantiate (TrackStraigtPrefab, new Vector3 (EditTerrain.GetBlockPos(hit).x, EditTerrain.GetBlockPos(hit).y+0.5f, EditTerrain.GetBlockPos(hit).z), TrackStraigtPrefab.rotation);
						clone.SetParent (Container);
						int Stone = UnityEngine.Random.Range (0, StoneSounds.Length);
						GetComponent<AudioSource>().PlayOneShot(StoneSounds [Stone]);

					}

					// Every colour block from here to the end plays from GrassSounds.
					if (InventoryMenu.SelectedBlockString == "BlockBlack") {
						EditTerrain.SetBlock (hit, new BlockBlack(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockBlue") {
						EditTerrain.SetBlock (hit, new BlockBlue(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockBrown") {
						EditTerrain.SetBlock (hit, new BlockBrown(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockDarkBrown") {
						EditTerrain.SetBlock (hit, new BlockDarkBrown(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockDarkRed") {
						EditTerrain.SetBlock (hit, new BlockDarkRed(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockGreen") {
						EditTerrain.SetBlock (hit, new BlockGreen(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockGrey") {
						EditTerrain.SetBlock (hit, new BlockGrey(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockLightBlue") {
						EditTerrain.SetBlock (hit, new BlockLightBlue(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockLightBrown") {
						EditTerrain.SetBlock (hit, new BlockLightBrown(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockLightGreen") {
						EditTerrain.SetBlock (hit, new BlockLightGreen(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockLightYellow") {
						EditTerrain.SetBlock (hit, new BlockLightYellow(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockOrange") {
						EditTerrain.SetBlock (hit, new BlockOrange(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockPink") {
						EditTerrain.SetBlock (hit, new BlockPink(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockPurple") {
						EditTerrain.SetBlock (hit, new BlockPurple(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockRainbow") {
						EditTerrain.SetBlock (hit, new BlockRainbow(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockRed") {
						EditTerrain.SetBlock (hit, new BlockRed(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockWhite") {
						EditTerrain.SetBlock (hit, new BlockWhite(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }
					if (InventoryMenu.SelectedBlockString == "BlockYellow") {
						EditTerrain.SetBlock (hit, new BlockYellow(), true);
                        int Grass = UnityEngine.Random.Range(0, GrassSounds.Length);
                        GetComponent<AudioSource>().PlayOneShot(GrassSounds[Grass]);
                    }

				}
			}
		}

	}
}
