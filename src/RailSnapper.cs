/*
 * Turns a newly placed rail piece into a straight or bent segment from the unplaced rail pieces
 * that touch it. Start parents the piece under the tagged rail container and runs a first
 * neighbour scan, and Update repeats the scan every TimeToCheck seconds until the piece is placed.
 * Neighbours on opposite sides rotate the piece in place and mark it placed. Two neighbours at a
 * right angle replace it with a Bend copy turned to match.
 */
using UnityEngine;
using UnityEngine.UI;


public class RailSnapper : MonoBehaviour {

	RaycastHit hit;

	public Transform Straight;
	public Transform Bend;
	public Transform Tilt;

	public float timer;

	public float TimeToCheck;

	/// <summary>
	/// Once true, Update stops scanning and turning this piece, and the scans of other pieces no
	/// longer count it as a neighbour.
	/// </summary>
	public bool PlacedCorrect;

	public bool isCorner;

	

	/// <summary>
	/// Set by CheckRails when an unplaced rail lies within one unit in that local direction;
	/// nothing here ever clears them.
	/// </summary>
	public bool left;
	public bool right;
	public bool front;
	public bool back;

	public bool upLeft;
	public bool upRight;
	public bool upFront;
	public bool upBack;

	public bool downLeft;
	public bool downRight;
	public bool downFront;
	public bool downBack;

	public GameObject RailsContainer;

	// Use this for initialization
	void Start (){
		// Needs an object tagged RailContainer in the scene, and every rail piece ends up as a
		// child of it.
		RailsContainer = GameObject.FindWithTag("RailContainer");

		transform.SetParent(RailsContainer.transform);

		CheckRails ();
	}
	
	// Update is called once per frame
	void Update () {

		if (!PlacedCorrect) {
			timer += Time.deltaTime;
		}

		// Example: with TimeToCheck 0.5, an unplaced piece rescans about twice a second, and timer
		// goes back to 0 after each scan.
		if (timer >= TimeToCheck && !PlacedCorrect) {
			CheckRails ();
			timer = 0;
		}

		if (!PlacedCorrect) {
			if (back && front) {
				transform.Rotate (0, 90, 0);
				PlacedCorrect = true;
			}

			if (left && right) {
				transform.Rotate (0, 180, 0);
				PlacedCorrect = true;
			}
				
			// Bend Front to Right
			if (back && right) {
				
				// The bend copy is marked placed and corner at once, so its own Update never scans
				// or turns it. The four branches differ only in the extra y turn of 0, 90, 180 or
				// 270 degrees.
				Transform RSpawn = Instantiate(Bend, transform.position, Bend.rotation);
				RSpawn.GetComponent<RailSnapper> ().PlacedCorrect = true;
				RSpawn.GetComponent<RailSnapper> ().isCorner = true;
				// Destroy takes effect after this frame, so only one bend branch may run in a pass.
				Destroy (this.gameObject);
			}

			// Bend From Front to Left
			else if (back && left) {
				Transform RSpawn = Instantiate(Bend, transform.position, Bend.rotation);
				RSpawn.Rotate (0, 90, 0);
				RSpawn.GetComponent<RailSnapper> ().PlacedCorrect = true;
				RSpawn.GetComponent<RailSnapper> ().isCorner = true;
				Destroy (this.gameObject);
			}

			// Bend From Back to Left
			else if (front && left) {
				Transform RSpawn = Instantiate(Bend, transform.position, Bend.rotation);
				RSpawn.Rotate (0, 180, 0);
				RSpawn.GetComponent<RailSnapper> ().PlacedCorrect = true;
				RSpawn.GetComponent<RailSnapper> ().isCorner = true;
				Destroy (this.gameObject);
			}

			// Bend From Back to Right
			else if (front && right) {
				Transform RSpawn = Instantiate(Bend, transform.position, Bend.rotation);
				RSpawn.Rotate (0, 270, 0);
				RSpawn.GetComponent<RailSnapper> ().PlacedCorrect = true;
				RSpawn.GetComponent<RailSnapper> ().isCorner = true;
				Destroy (this.gameObject);
			}
		}
	}

	void CheckRails() {

		if (Physics.Raycast (transform.position, transform.right, out hit, 1)) {
			// Placed pieces are skipped, so a finished rail never pulls a new piece into a turn or
			// a bend.
			if (hit.transform.tag == "Rails" && !hit.transform.GetComponent<RailSnapper>().PlacedCorrect) {
				right = true;
			}
		}

		if (Physics.Raycast (transform.position, -transform.right, out hit, 1)) {
			if (hit.transform.tag == "Rails" && !hit.transform.GetComponent<RailSnapper>().PlacedCorrect) {
				left = true;
			}
		}

		if (Physics.Raycast (transform.position, transform.forward, out hit, 1)) {
			if (hit.transform.tag == "Rails" && !hit.transform.GetComponent<RailSnapper>().PlacedCorrect) {
				front = true;
			}
		}

		if (Physics.Raycast (transform.position, -transform.forward, out hit, 1)) {
			if (hit.transform.tag == "Rails" && !hit.transform.GetComponent<RailSnapper>().PlacedCorrect) {
				back = true;
			}
		}
	}
}
