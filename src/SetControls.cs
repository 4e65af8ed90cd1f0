/*
 * Runs a guided setup that binds the jump, place, remove and inventory keys one at a time,
 * prompting on four text panels around a starting platform, then shows world generation progress
 * and lowers and hides the platform once enough chunks are loaded. Menu buttons can also ask to
 * rebind any action: a Set method raises a request flag plus CheckForButton, and the next
 * CheckForInput binds the held key to that action's slot through CustomInput.RebindInput. The
 * steps share static flags and a static timer, and each step waits for the previous flag and
 * timeBetweenInput seconds. Slots are 0 jump, 1 place, 2 remove, 3 inventory, 4 fly up, 5 fly
 * down, 6 pause, 7 next item, 8 previous item, and 9 for the axis, with true for its positive key
 * and false for its negative one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SetControls : MonoBehaviour {
	/// <summary>
	/// Completion flags for the four guided steps; they are static, so every instance shares them,
	/// and Start clears them.
	/// </summary>
	public static bool jump, place, remove, inventory;
	/// <summary>
	/// One-shot rebind requests raised by the Set methods and cleared by CheckForInput once a key
	/// is bound.
	/// </summary>
	public static bool GetFlyUp, GetFlyDown, GetNextItem, GetPreviousItem, GetPause, 
	GetPlace, GetJump, GetRemove, GetInventory, GetAxisPos, GetAxisNeg;
	public static bool ButtonsSet;
	/// <summary>
	/// While this is false, CheckForInput scans no keys.
	/// </summary>
	public static bool CheckForButton;

	/// <summary>
	/// Every KeyCode value, scanned in enum order; no loop breaks on a match, so with several keys
	/// held, the last one in that order is the one left bound.
	/// </summary>
	private KeyCode[] allKeys;
	/// <summary>
	/// Minimum wait in seconds between two bindings, and also the interval between platform drop
	/// steps.
	/// </summary>
	public float timeBetweenInput;
	/// <summary>
	/// Counts up every frame and is zeroed after each binding and each drop step.
	/// </summary>
	public static float timer;
	[Header("")]
	public GameObject Platform;

	/// <summary>
	/// Recomputed every frame rather than latched, so it goes back to false if chunksLoaded falls
	/// below the target.
	/// </summary>
	public static bool DoneGeneratingWorld;
	/// <summary>
	/// If these panels are not assigned, Update takes them from the platform's
	/// PressButtonTextHolder in the scene named "Scene".
	/// </summary>
	public Text front;
	public Text back;
	public Text left;
	public Text right;

	/// <summary>
	/// Settings menu labels that show the bound KeyCode name, or "Not Set" after ResetInput.
	/// </summary>
	public Text FlyUpButton, FlyDownButton,
	PauseButton, NextItemButton,
	PreviousItemButton, JumpButton,
	PlaceButton, RemoveButton,
	InventoryButton, AxisPos,
	AxisNeg;

	/// <summary>
	/// Progress values that are only updated while the world is still generating.
	/// </summary>
	public float perc, generationTime;
	public int percentage;

	// Use this for initialization
	void Start () {
		allKeys = (KeyCode[])System.Enum.GetValues (typeof(KeyCode));     // this will save all the availiable Keycode in an array

		// Clearing the static flags makes the guided setup start over whenever this component
		// starts.
		jump = false;
		place = false;
		remove = false;
		inventory = false;
		ButtonsSet = false;

		if (Platform)
			Platform.gameObject.SetActive (true);

		// The progress percentage and DoneGeneratingWorld are measured against this target of 169
		// chunks.
		GameSettings.ChunksToLoad = 13 * 13;
	}
	
	// Update is called once per frame
	void Update ()
	{
		timer += Time.deltaTime;

		// The platform and panel lookups run only in the scene named "Scene"; in any other scene
		// the fields stay as they were assigned.
		if (SceneManager.GetActiveScene ().name == "Scene") {
			if (!Platform)
				Platform = GameObject.Find ("StartingPlatform");
			
			if (!front)
				front = Platform.GetComponent<PressButtonTextHolder> ().front;

			if (!left)
				left = Platform.GetComponent<PressButtonTextHolder> ().left;

			if (!right)
				right = Platform.GetComponent<PressButtonTextHolder> ().right;

			if (!back)
				back = Platform.GetComponent<PressButtonTextHolder> ().back;
			
		}

		if (!DoneGeneratingWorld) {
			// Ratio of loaded chunks to the target, scaled to a percent and then rounded for
			// display.
			perc = LoadChunks.chunksLoaded / GameSettings.ChunksToLoad * 100;
			percentage = Mathf.RoundToInt (perc);
			generationTime += Time.deltaTime;
		}

		// Checked every frame, including after generation finished, against the same target used
		// for the percentage.
		if (LoadChunks.chunksLoaded >= GameSettings.ChunksToLoad)
			DoneGeneratingWorld = true;
		else
			DoneGeneratingWorld = false;

		// Menu rebinding is checked every frame before the guided steps, so it works at any time.
		CheckForInput (); // check for input from external buttons

		// The guided steps run only when all four panels exist; otherwise this frame does nothing
		// more.
		if (front && left && right && back) {
			// Step one: prompt on all panels until a key is held while no finger touches the
			// screen.
			if (!jump && timer >= timeBetweenInput) {
				front.GetComponent<Text> ().text = "Choose a button to Jump\nand hold to fly!";
				back.GetComponent<Text> ().text = "Choose a button to Jump\nand hold to fly!";
				left.GetComponent<Text> ().text = "Choose a button to Jump\nand hold to fly!";
				right.GetComponent<Text> ().text = "Choose a button to Jump\nand hold to fly!";

				if (Input.anyKey && Input.touchCount == 0) {    //yes something is pressed and no touches
					//we need to find out wich one

					foreach (KeyCode kcode in allKeys) {
						if (Input.GetKey (kcode)) {
							// Every held key rebinds slot 0 in turn, so the label ends up showing
							// the last one matched.
							CustomInput.RebindInput (0, true, kcode);
							JumpButton.GetComponent<Text> ().text = "" + kcode;
							front.GetComponent<Text> ().text = "";
							back.GetComponent<Text> ().text = "";
							left.GetComponent<Text> ().text = "";
							right.GetComponent<Text> ().text = "";
							// Zeroing the timer makes the next step's timer check fail in this
							// same frame, so the key still held is not taken by step two right
							// away.
							timer = 0;
							jump = true;
						}
					}
				}
			}

			// Step two skips any key that currently reads as Jump, so holding the jump key cannot
			// also bind it to place.
			if (jump && !place && timer >= timeBetweenInput) {
				front.GetComponent<Text> ().text = "Choose a button to place blocks with";
				back.GetComponent<Text> ().text = "Choose a button to place blocks with";
				left.GetComponent<Text> ().text = "Choose a button to place blocks with";
				right.GetComponent<Text> ().text = "Choose a button to place blocks with";

				if (Input.anyKey && Input.touchCount == 0) { //yes something is pressed and no touches
					foreach (KeyCode kcode in allKeys) {
						if (Input.GetKey (kcode) && !CustomInput.GetButton ("Jump")) {
							CustomInput.RebindInput (1, true, kcode);
							PlaceButton.GetComponent<Text> ().text = "" + kcode;
							front.GetComponent<Text> ().text = "";
							back.GetComponent<Text> ().text = "";
							left.GetComponent<Text> ().text = "";
							right.GetComponent<Text> ().text = "";
							timer = 0;
							place = true;
						}
					}
				}
			}

			// Step three skips keys that read as Jump or Place.
			if (jump && place && !remove && timer >= timeBetweenInput) {
				front.GetComponent<Text> ().text = "Choose a button to remove blocks with";
				back.GetComponent<Text> ().text = "Choose a button to remove blocks with";
				left.GetComponent<Text> ().text = "Choose a button to remove blocks with";
				right.GetComponent<Text> ().text = "Choose a button to remove blocks with";


				if (Input.anyKey && Input.touchCount == 0) { //yes something is pressed
					foreach (KeyCode kcode in allKeys) {
						if (Input.GetKey (kcode) && !CustomInput.GetButton ("Jump") && !CustomInput.GetButton ("Place")) {
							CustomInput.RebindInput (2, true, kcode);
							RemoveButton.GetComponent<Text> ().text = "" + kcode;
							front.GetComponent<Text> ().text = "";
							back.GetComponent<Text> ().text = "";
							left.GetComponent<Text> ().text = "";
							right.GetComponent<Text> ().text = "";
							timer = 0;
							remove = true;
						}
					}
				}
			}

			// Step four skips keys that read as Jump, Place or Remove.
			if (jump && place && remove && !inventory && timer >= timeBetweenInput) {
				front.GetComponent<Text> ().text = "Choose a button to select other blocks with\n" +
				"by holding down for Inventory Menu or\n " +
				"pressing once when looking at the block you want";
				back.GetComponent<Text> ().text = "Choose a button to select other blocks with\n" +
				"by holding down for Inventory Menu or\n " +
				"pressing once when looking at the block you want";
				left.GetComponent<Text> ().text = "Choose a button to select other blocks with\n" +
				"by holding down for Inventory Menu or\n " +
				"pressing once when looking at the block you want";
				right.GetComponent<Text> ().text = "Choose a button to select other blocks with\n" +
				"by holding down for Inventory Menu or\n " +
				"pressing once when looking at the block you want";

				if (Input.anyKey && Input.touchCount == 0) { //yes something is pressed
					foreach (KeyCode kcode in allKeys) {
						if (Input.GetKey (kcode) && !CustomInput.GetButton ("Jump") && 
							!CustomInput.GetButton ("Place") && !CustomInput.GetButton ("Remove")) {
							CustomInput.RebindInput (3, true, kcode);
							InventoryButton.GetComponent<Text> ().text = "" + kcode;
							front.GetComponent<Text> ().text = "";
							back.GetComponent<Text> ().text = "";
							left.GetComponent<Text> ().text = "";
							right.GetComponent<Text> ().text = "";
							timer = 0;
							inventory = true;
						}
					}
				}
			}

			// While the world generates, the timer is not reset here, so after the wait the text
			// is refreshed every frame with the current percentage.
			if (jump && place && remove && inventory && timer >= timeBetweenInput) {
				front.GetComponent<Text> ().text = "Generating World\n" +
					percentage + " %\n\n check out the settings menu by " +
				"pressing the back button on your " +
				"phone for more features and settings!";
				back.GetComponent<Text> ().text = "Generating World\n" +
					percentage + " %\n\n check out the settings menu by " +
				"pressing the back button on your " +
				"phone for more features and settings!";
				left.GetComponent<Text> ().text = "Generating World\n" +
					percentage + " %\n\n check out the settings menu by " +
				"pressing the back button on your " +
				"phone for more features and settings!";
				right.GetComponent<Text> ().text = "Generating World\n" +
					percentage + " %\n\n check out the settings menu by" +
				" pressing the back button on your phone " +
				"for more features and settings!";

				if (DoneGeneratingWorld) {
					// The platform drops 2 units each time timeBetweenInput passes, as timer is zeroed
					// below. From y 10 it moves six times, to -2, and is hidden on the next pass.
					if (Platform.transform.position.y >= 0) {
						Platform.transform.Translate (Vector3.down * 2);
					} else
						Platform.gameObject.SetActive (false);

					// The panels are hidden on every pass, but this block keeps running each
					// interval, so the platform drops until it is deactivated.
					front.GetComponent<Text> ().enabled = false;
					back.GetComponent<Text> ().enabled = false;
					left.GetComponent<Text> ().enabled = false;
					right.GetComponent<Text> ().enabled = false;
					ButtonsSet = true;
					timer = 0;
				}
			}
		}
	}

	/// <summary>
	/// Binds held keys to whichever request flag is set, checking them in the fixed else-if order
	/// below, so when several requests are pending the earlier one in that chain is served first.
	/// </summary>
	public void CheckForInput()
	{
		if (CheckForButton) {
			foreach (KeyCode kcode in allKeys) {
				if (Input.GetKey (kcode)) {
					if (GetFlyUp) {
						CustomInput.RebindInput (4, true, kcode);
						GetFlyUp = false;
						CheckForButton = false;
						FlyUpButton.GetComponent<Text> ().text = "" + kcode;
					}

					else if (GetFlyDown) {
						CustomInput.RebindInput (5, true, kcode);
						GetFlyDown = false;
						CheckForButton = false;
						FlyDownButton.GetComponent<Text> ().text = "" + kcode;
					}

					else if (GetPause) {
						CustomInput.RebindInput (6, true, kcode);
						GetPause = false;
						CheckForButton = false;
						PauseButton.GetComponent<Text> ().text = "" + kcode;
					}

					else if (GetNextItem) {
						CustomInput.RebindInput (7, true, kcode);
						GetNextItem = false;
						CheckForButton = false;
						NextItemButton.GetComponent<Text> ().text = "" + kcode;
					}

					else if (GetPreviousItem) {
						CustomInput.RebindInput (8, true, kcode);
						GetPreviousItem = false;
						CheckForButton = false;
						PreviousItemButton.GetComponent<Text> ().text = "" + kcode;
					}

					else if (GetJump) {
						CustomInput.RebindInput (0, true, kcode);
						GetJump = false;
						CheckForButton = false;
						JumpButton.GetComponent<Text> ().text = "" + kcode;
					}
					else if (GetPlace) {
						CustomInput.RebindInput (1, true, kcode);
						GetPlace = false;
						CheckForButton = false;
						PlaceButton.GetComponent<Text> ().text = "" + kcode;
					}
					else if (GetRemove) {
						CustomInput.RebindInput (2, true, kcode);
						GetRemove = false;
						CheckForButton = false;
						RemoveButton.GetComponent<Text> ().text = "" + kcode;
					}
					else if (GetInventory) {
						CustomInput.RebindInput (3, true, kcode);
						GetInventory = false;
						CheckForButton = false;
						InventoryButton.GetComponent<Text> ().text = "" + kcode;
					}
					else if (GetAxisPos) {
						CustomInput.RebindInput (9, true, kcode);
						GetAxisPos = false;
						CheckForButton = false;
						AxisPos.GetComponent<Text> ().text = "" + kcode;
					}
					else if (GetAxisNeg) {
						// The negative axis key shares slot 9 and is told apart by the false
						// argument.
						CustomInput.RebindInput (9, false, kcode);
						GetAxisNeg = false;
						CheckForButton = false;
						AxisNeg.GetComponent<Text> ().text = "" + kcode;
					}
				}
			}
		}
	}

	/// <summary>
	/// Like the other Set methods, this only records the request; the binding happens on a later
	/// frame, when CheckForInput sees a held key.
	/// </summary>
	public void SetFlyUpButton()
	{
		GetFlyUp = true;
		CheckForButton = true;
	}

	public void SetFlyDownButton()
	{
		GetFlyDown = true;
		CheckForButton = true;
	}

	public void SetPauseButton()
	{
		GetPause = true;
		CheckForButton = true;
	}

	public void SetNextItemButon()
	{
		GetNextItem = true;
		CheckForButton = true;
	}

	public void SetPreviousItemButton()
	{
		GetPreviousItem = true;
		CheckForButton = true;
	}

	public void SetJumpButton()
	{
		GetJump = true;
		CheckForButton = true;
	}

	public void SetPlaceButton()
	{
		GetPlace = true;
		CheckForButton = true;
	}

	public void SetInventoryButton()
	{
		GetInventory = true;
		CheckForButton = true;
	}

	/// <summary>
	/// This sets the request for the remove action, which CheckForInput binds to slot 2.
	/// </summary>
	public void SetDestroyButton()
	{
		GetRemove = true;
		CheckForButton = true;
	}

	public void SetAxisPos()
	{
		GetAxisPos = true;
		CheckForButton = true;
	}

	public void SetAxisNeg()
	{
		GetAxisNeg = true;
		CheckForButton = true;
	}

	/// <summary>
	/// Sets every slot, including both axis directions, to KeyCode.None and labels them "Not Set";
	/// the guided setup flags are left alone, so the setup does not restart.
	/// </summary>
	public void ResetInput()
	{
		CustomInput.RebindInput (0, true, KeyCode.None);
		JumpButton.GetComponent<Text> ().text = "Not Set";
		CustomInput.RebindInput (1, true, KeyCode.None);
		PlaceButton.GetComponent<Text> ().text = "Not Set";
		CustomInput.RebindInput (2, true, KeyCode.None);
		RemoveButton.GetComponent<Text> ().text = "Not Set";
		CustomInput.RebindInput (3, true, KeyCode.None);
		InventoryButton.GetComponent<Text> ().text = "Not Set";

		CustomInput.RebindInput (4, true, KeyCode.None);
		FlyUpButton.GetComponent<Text> ().text = "Not Set";
		CustomInput.RebindInput (5, true, KeyCode.None);
		FlyDownButton.GetComponent<Text> ().text = "Not Set";
		CustomInput.RebindInput (6, true, KeyCode.None);
		PauseButton.GetComponent<Text> ().text = "Not Set";
		CustomInput.RebindInput (7, true, KeyCode.None);
		NextItemButton.GetComponent<Text> ().text = "Not Set";
		CustomInput.RebindInput (8, true, KeyCode.None);
		PreviousItemButton.GetComponent<Text> ().text = "Not Set";
		CustomInput.RebindInput (9, true, KeyCode.None);
		AxisNeg.GetComponent<Text> ().text = "Not Set";
		CustomInput.RebindInput (9, false, KeyCode.None);
		AxisPos.GetComponent<Text> ().text = "Not Set";
	}
}
