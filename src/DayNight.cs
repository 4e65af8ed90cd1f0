using UnityEngine;

/// <summary>
/// Turns the sun about its x axis by Rate whole turns a second. GameSettings sets Rate from its
/// DayNightSpeed, or 0 for always day.
/// </summary>
public class DayNight : MonoBehaviour {

	public static float Rate;

	void Update () {
		transform.Rotate (Rate * 360 * Time.deltaTime, 0, 0);
	}
}
