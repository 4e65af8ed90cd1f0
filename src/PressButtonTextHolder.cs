/*
 * Holds four UI Text references, one for each side: front, back, left and right.
 */
using UnityEngine.UI;
using UnityEngine;

public class PressButtonTextHolder : MonoBehaviour {

	public Text front;
	public Text back;
	public Text left;
	public Text right;
}
