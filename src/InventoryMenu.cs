/*
 * Drives a block selector: a static slot index into Blocks and a matching block name that other
 * scripts can read. Each frame Update reads the Inventory, SelectNextItem, SelectPreviousItem,
 * Jump, Place and Remove buttons and the Horizontal axis. Holding Inventory for one second opens
 * or closes the selector, but only once SetControls.DoneGeneratingWorld is true. While it is
 * closed the next and previous buttons step the slot; while it is open the axis or buttons step it
 * once per push. Two ladders map slot to name and name back to slot, and both must keep the same
 * order.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryMenu : MonoBehaviour {
	/// <summary>
	/// Set from currentSlot by the slot-to-name ladder in Update, and read back into currentSlot
	/// when Inventory is pressed while the selector is closed; Start sets it to "BlockGrass", which
	/// is slot 0.
	/// </summary>
	public static string SelectedBlockString;
	/// <summary>
	/// The stepping code keeps this between 0 and Blocks.Length - 1, and Blocks[currentSlot] is
	/// read every frame, so the value must stay inside that range. The name ladder covers slots 0
	/// to 37 only.
	/// </summary>
	public static int currentSlot;

	public Sprite[] Blocks; // all the blocks that are selectable

	/// <summary>
	/// Seconds that Inventory has been held, counted with Time.deltaTime; it goes back to 0 on
	/// release and after each open or close.
	/// </summary>
	public static float timePressed;
	public static float timeShown;
	/// <summary>
	/// True on each frame that Inventory is held.
	/// </summary>
	private bool SelectedNextBlock;

    [Header("")]
	public Image LeftLeft;
	public Image LeftMid;
	public Image LeftRight;

	public Image RightLeft;
	public Image RightMid;
	public Image RightRight;

	public static bool InventoryOpen;

	/// <summary>
	/// Both flags must be false for the open selector to step. doOnce clears only when the axis
	/// reads exactly 0, and axisInUse clears on any frame Inventory is not held.
	/// </summary>
	private bool axisInUse = false;
	private bool doOnce = false;
	/// <summary>
	/// Makes all six images be enabled once per opening instead of on every frame; it is reset when
	/// the selector closes.
	/// </summary>
	private bool toggle = false;

	// Use this for initialization
	void Start()
	{
		// All six images stay hidden until the selector first opens.
		LeftLeft.GetComponent<Image> ().enabled = false;
		LeftMid.GetComponent<Image> ().enabled = false;
		LeftRight.GetComponent<Image> ().enabled = false;

		RightLeft.GetComponent<Image> ().enabled = false;
		RightMid.GetComponent<Image> ().enabled = false;
		RightRight.GetComponent<Image> ().enabled = false;
		SelectedBlockString = "BlockGrass";
	}

	// Update is called once per frame
	void Update()
	{
		{
			if (CustomInput.GetButton ("Inventory")) {
				SelectedNextBlock = true;
			} else {
				SelectedNextBlock = false;
				timePressed = 0f;
			}

			// There is no previous slot at slot 0, so the left images keep their last sprite; the
			// code below hides them.
			if (currentSlot <= 0) {
				
			} else {
				LeftLeft.GetComponent<Image> ().sprite = Blocks [currentSlot - 1];
				RightLeft.GetComponent<Image> ().sprite = Blocks [currentSlot - 1];
			}

			LeftMid.GetComponent<Image> ().sprite = Blocks [currentSlot];
			RightMid.GetComponent<Image> ().sprite = Blocks [currentSlot];

			// At the last slot there is no next sprite, so the right images are left as they were
			// and hidden below.
			if (currentSlot >= Blocks.Length - 1) {
				
			} else {
				RightRight.GetComponent<Image> ().sprite = Blocks [currentSlot + 1];
				LeftRight.GetComponent<Image> ().sprite = Blocks [currentSlot + 1];
			}

			// The edge images are hidden at the ends of Blocks; at other slots they are only
			// turned on while the selector is open.
			if (currentSlot == 0) {
				LeftLeft.GetComponent<Image> ().enabled = false;
				RightLeft.GetComponent<Image> ().enabled = false;
			} else {
				if (!InventoryOpen) {

				} else {
					LeftLeft.GetComponent<Image> ().enabled = true;
					RightLeft.GetComponent<Image> ().enabled = true;
				}
			}

			if (currentSlot == Blocks.Length - 1) {
				RightRight.GetComponent<Image> ().enabled = false;
				LeftRight.GetComponent<Image> ().enabled = false;
			} else {
				if (!InventoryOpen) {

				} else {
					RightRight.GetComponent<Image> ().enabled = true;
					LeftRight.GetComponent<Image> ().enabled = true;
				}
			}

			// Each held frame adds Time.deltaTime, so at about 0.033 s per frame it takes about 30
			// frames to reach 1 second. Until the world is generated the timer just keeps growing,
			// and the selector toggles on the first frame generation is done while Inventory is
			// still held.
			if (SelectedNextBlock) {
				timePressed += Time.deltaTime;
				if (timePressed >= 1f) {
					
					if (SetControls.DoneGeneratingWorld) {
						if (InventoryOpen == false) {
							InventoryOpen = true;
							timePressed = 0f;
						} else {
							InventoryOpen = false;
							timePressed = 0f;
						}
						// This only clears the flag for the rest of the frame. If Inventory is
						// still held, the next frame sets it again and the timer, now back at 0,
						// needs another full second to toggle back.
						SelectedNextBlock = false;
					}
				}
			} else {
				timePressed = 0f;
				axisInUse = false;
			}

			// The toggle guard limits enabling to the first open frame; any closed frame hides all
			// six images and re-arms it.
			if(InventoryOpen == true)
			{
				if (toggle == false) 
				{
					LeftLeft.GetComponent<Image> ().enabled = true;
					LeftMid.GetComponent<Image> ().enabled = true;
					LeftRight.GetComponent<Image> ().enabled = true;

					RightLeft.GetComponent<Image> ().enabled = true;
					RightMid.GetComponent<Image> ().enabled = true;
					RightRight.GetComponent<Image> ().enabled = true;
					toggle = true;
				}
			} else {
				LeftLeft.GetComponent<Image> ().enabled = false;
				LeftMid.GetComponent<Image> ().enabled = false;
				LeftRight.GetComponent<Image> ().enabled = false;

				RightLeft.GetComponent<Image> ().enabled = false;
				RightMid.GetComponent<Image> ().enabled = false;
				RightRight.GetComponent<Image> ().enabled = false;
				toggle = false;
			}

			// These step the slot while the selector is closed, clamped to the ends of Blocks; the
			// open selector steps it below.
			if (CustomInput.GetButtonDown("SelectNextItem") && !InventoryOpen)
			{
				if (currentSlot >= Blocks.Length - 1) {

				} else if (currentSlot + 1 < Blocks.Length) {
					currentSlot++;
				}
			}
				

			if (CustomInput.GetButtonDown("SelectPreviousItem") && !InventoryOpen)
			{
				if (currentSlot <= 0) {
					
				} else {
					if (currentSlot > 0) {
						currentSlot--;
					} 
				}
			}

			// Holding the stick past 0.5 gives only one step, because doOnce stays set until the
			// axis is back at exactly 0. With the stick at rest, doOnce is cleared later in the
			// same frame, so each button press gives its own step.
			if (InventoryOpen) {
				if (Input.GetAxisRaw ("Horizontal") >= 0.5f || CustomInput.GetButtonDown ("SelectNextItem")) {
					if (axisInUse == false && doOnce == false) {
						if (currentSlot + 1 < Blocks.Length) {
							currentSlot++;
						}

						axisInUse = true;
						doOnce = true;
					}
				}
				if (Input.GetAxisRaw ("Horizontal") <= -0.5f || CustomInput.GetButtonDown ("SelectPreviousItem")) {
					if (axisInUse == false && doOnce == false) {
						if (currentSlot > 0) {
							currentSlot--;
						}

						axisInUse = true;
						doOnce = true;
					}
				}
				if (Input.GetAxisRaw ("Horizontal") == 0f) {
					doOnce = false;
				}

				// Any of these presses closes the selector; an Inventory press closes it at once,
				// without the one-second hold.
				if (CustomInput.GetButtonDown ("Jump") || CustomInput.GetButtonDown ("Place") || CustomInput.GetButtonDown ("Remove") || CustomInput.GetButtonDown ("Inventory")) {
					InventoryOpen = false;
				}
			}

			// The name is refreshed while the selector is open or while a step button is held. For
			// example, currentSlot 9 gives "Torch" and 37 gives "BlockGrassDirt".
			if (InventoryOpen == true || CustomInput.GetButton ("SelectNextItem") || CustomInput.GetButton ("SelectPreviousItem")) {
				if (currentSlot == 0) {
					SelectedBlockString = "BlockGrass";
				} else if (currentSlot == 1) {
					SelectedBlockString = "BlockCobbleStone";
				} else if (currentSlot == 2) {
					SelectedBlockString = "BlockGlass";
				} else if (currentSlot == 3) {
					SelectedBlockString = "BlockWood";
				} else if (currentSlot == 4) {
					SelectedBlockString = "BlockLeaves";
				} else if (currentSlot == 5) {
					SelectedBlockString = "BlockOakPlank";
				} else if (currentSlot == 6) {
					SelectedBlockString = "BlockBrickStone";
				} else if (currentSlot == 7) {
					SelectedBlockString = "BlockStoneSlab";
				} else if (currentSlot == 8) {
					SelectedBlockString = "BlockSand";
				} else if (currentSlot == 9) {
					SelectedBlockString = "Torch";
				} else if (currentSlot == 10) {
					SelectedBlockString = "Door";
				} else if (currentSlot == 11) {
					SelectedBlockString = "Ladder";
				} else if (currentSlot == 12) {
					SelectedBlockString = "BlockGravel";
				} else if (currentSlot == 13) {
					SelectedBlockString = "StairsWood";
				} else if (currentSlot == 14) {
					SelectedBlockString = "StairsStone";
				} else if (currentSlot == 15) {
					SelectedBlockString = "StairsStoneSlab";
				} else if (currentSlot == 16) {
					SelectedBlockString = "StairsBrick";
				} else if (currentSlot == 17) {
					SelectedBlockString = "BlockStoneCoal";
				} else if (currentSlot == 18) {
					SelectedBlockString = "BlockStoneSilver";
				} else if (currentSlot == 19) {
					SelectedBlockString = "BlockStoneGold";
				} else if (currentSlot == 20) {
					SelectedBlockString = "BlockBlack";
				} else if (currentSlot == 21) {
					SelectedBlockString = "BlockWhite";
				} else if (currentSlot == 22) {
					SelectedBlockString = "BlockRainbow";
				} else if (currentSlot == 23) {
					SelectedBlockString = "BlockBrown";
				} else if (currentSlot == 24) {
					SelectedBlockString = "BlockGrey";
				} else if (currentSlot == 25) {
					SelectedBlockString = "BlockDarkBrown";
				} else if (currentSlot == 26) {
					SelectedBlockString = "BlockGreen";
				} else if (currentSlot == 27) {
					SelectedBlockString = "BlockLightGreen";
				} else if (currentSlot == 28) {
					SelectedBlockString = "BlockRed";
				} else if (currentSlot == 29) {
					SelectedBlockString = "BlockDarkRed";
				} else if (currentSlot == 30) {
					SelectedBlockString = "BlockLightYellow";
				} else if (currentSlot == 31) {
					SelectedBlockString = "BlockYellow";
				} else if (currentSlot == 32) {
					SelectedBlockString = "BlockOrange";
				} else if (currentSlot == 33) {
					SelectedBlockString = "BlockPink";
				} else if (currentSlot == 34) {
					SelectedBlockString = "BlockPurple";
				} else if (currentSlot == 35) {
					SelectedBlockString = "BlockBlue";
				} else if (currentSlot == 36) {
					SelectedBlockString = "BlockLightBlue";
				} else if (currentSlot == 37) {
					SelectedBlockString = "BlockGrassDirt";
				} else {
					// For a slot past 37 the name stays as it was and only a log line is written.
					Debug.Log ("Could not find" + SelectedBlockString);
				}
			}

			// Pressing Inventory here, including on the frame the check above closes the selector,
			// resets the slot from the name. This way the selector reopens on the chosen block. A
			// name that is not in the ladder leaves the slot unchanged.
			if(!InventoryOpen)
			{
				if(CustomInput.GetButtonDown("Inventory"))
				{
					if (SelectedBlockString == "BlockGrass") {
						currentSlot = 0;
					} else if (SelectedBlockString == "BlockCobbleStone") {
						currentSlot = 1;
					} else if (SelectedBlockString == "BlockGlass") {
						currentSlot = 2;
					} else if (SelectedBlockString == "BlockWood") {
						currentSlot = 3;
					} else if (SelectedBlockString == "BlockLeaves") {
						currentSlot = 4;
					} else if (SelectedBlockString == "BlockOakPlank") {
						currentSlot = 5;
					} else if (SelectedBlockString == "BlockBrickStone") {
						currentSlot = 6;
					} else if (SelectedBlockString == "BlockStoneSlab") {
						currentSlot = 7;
					} else if (SelectedBlockString == "BlockSand") {
						currentSlot = 8;
					} else if (SelectedBlockString == "Torch") {
						currentSlot = 9;
					} else if (SelectedBlockString == "Door") {
						currentSlot = 10;
					} else if (SelectedBlockString == "Ladder") {
						currentSlot = 11;
					} else if (SelectedBlockString == "BlockGravel") {
						currentSlot = 12;
					} else if (SelectedBlockString == "StairsWood") {
						currentSlot = 13;
					} else if (SelectedBlockString == "StairsStone") {
						currentSlot = 14;
					} else if (SelectedBlockString == "StairsStoneSlab") {
						currentSlot = 15;
					} else if (SelectedBlockString == "StairsBrick") {
						currentSlot = 16;
					} else if (SelectedBlockString == "BlockStoneCoal") {
						currentSlot = 17;
					} else if (SelectedBlockString == "BlockStoneSilver") {
						currentSlot = 18;
					} else if (SelectedBlockString == "BlockStoneGold") {
						currentSlot = 19;
					} else if (SelectedBlockString == "BlockBlack") {
						currentSlot = 20;
					} else if (SelectedBlockString == "BlockWhite") {
						currentSlot = 21;
					} else if (SelectedBlockString == "BlockRainbow") {
						currentSlot = 22;
					} else if (SelectedBlockString == "BlockBrown") {
						currentSlot = 23;
					} else if (SelectedBlockString == "BlockGrey") {
						currentSlot = 24;
					} else if (SelectedBlockString == "BlockDarkBrown") {
						currentSlot = 25;
					} else if (SelectedBlockString == "BlockGreen") {
						currentSlot = 26;
					} else if (SelectedBlockString == "BlockLightGreen") {
						currentSlot = 27;
					} else if (SelectedBlockString == "BlockRed") {
						currentSlot = 28;
					} else if (SelectedBlockString == "BlockDarkRed") {
						currentSlot = 29;
					} else if (SelectedBlockString == "BlockLightYellow") {
						currentSlot = 30;
					} else if (SelectedBlockString == "BlockYellow") {
						currentSlot = 31;
					} else if (SelectedBlockString == "BlockOrange") {
						currentSlot = 32;
					} else if (SelectedBlockString == "BlockPink") {
						currentSlot = 33;
					} else if (SelectedBlockString == "BlockPurple") {
						currentSlot = 34;
					} else if (SelectedBlockString == "BlockBlue") {
						currentSlot = 35;
					} else if (SelectedBlockString == "BlockLightBlue") {
						currentSlot = 36;
					} else if (SelectedBlockString == "BlockGrassDirt") {
						currentSlot = 37;
					}
				}
			}
		}
	}
}
