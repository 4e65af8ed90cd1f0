/*
 * Every frame writes two ad status flags and the static debug string into this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class debugtet : MonoBehaviour {
	public static string debug = "debug";
	void Update () {
		GetComponent<Text> ().text = "Has Shown Add = " + ImmersvControl.HasShowAdd + "\nReady to show add = " +
		ImmersvControl.ReadyToShowAd + "\n" + debug;
	}
}
