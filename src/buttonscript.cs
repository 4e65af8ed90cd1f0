using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// World choice buttons: holding one for timeItTakes seconds, or pressing it with a key held, sets
/// the world settings and loads "Scene".
/// </summary>
public class buttonscript : MonoBehaviour {
	public static float Perc;
	public static float timeLooked, timeItTakes;

	public Image Circle;

	public bool MultiPlayer, FlatWorld, NormalWorld, runTimer, doneOnce;

	public ImmersvControl control;
	// Use this for initialization

	void Start () {
		// Perc = timeLooked / 1.5, so holding 0.75 s gives 0.5, and 1.5 s reaches 1 and loads.
		timeItTakes = 1.5f;
		timeLooked = 0;
	}

	public void MultiPlayerDown()
	{
		runTimer = true;
		MultiPlayer = true;
		// A key press sets Perc straight to 1, so the world loads on the next Update without the
		// hold.
		if (Input.anyKey)
			Perc = 1; // when used with a keyboard it allows you to load it without turning on the timer  
	}

	public void MultiPlayerUp()
	{
		runTimer = false;
		MultiPlayer = false;
	}

	public void FlatWorldDown()
	{
		runTimer = true;
		FlatWorld = true;
		if (Input.anyKey)
			Perc = 1; // when used with a keyboard it allows you to load it without turning on the timer  
	}

	public void FlatWorldUp()
	{
		runTimer = false;
		FlatWorld = false;
		timeLooked = 0;
	}

	public void NormalWorldDown()
	{
		runTimer = true;
		NormalWorld = true;
		if (Input.anyKey)
			Perc = 1; // when used with a keyboard it allows you to load it without turning on the timer  
	}

	public void NormalWorldUp()
	{
		runTimer = false;
		NormalWorld = false;
		timeLooked = 0;
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown ("m")) {
		}
		
		// Letting go clears the hold time, so the hold must be continuous.
		if (!runTimer)
			timeLooked = 0;

		// A Perc already at 1 from a key press is kept, not replaced by the hold time.
		if (runTimer && Perc < 1) {
			timeLooked += Time.deltaTime;
			Perc = timeLooked / timeItTakes;
		}

		// GameSettings is written before LoadScene so the new scene reads these values. Perc is
		// static and is not reset here.
		if (Perc >= 1) {
			if (MultiPlayer) {
			}
			if (NormalWorld) {
				Serialization.saveFolderName = "NormalWorldData";
				GameSettings.stoneBaseHeight = -20;
				GameSettings.CoalHeight = -5;
				GameSettings.SilverHeight = -15;
				GameSettings.GoldHeight = -30;
				GameSettings.stoneBaseHeight = 4;
				GameSettings.stoneMountainHeight = 48;
				GameSettings.stoneMountainFrequency = 0.008f;
				GameSettings.stoneMinHeight = -12;

				GameSettings.dirtBaseHeight = 1;
				GameSettings.dirtNoise = 0.04f;
				GameSettings.dirtNoiseHeight = 3;

				GameSettings.caveFrequency = 0;
				GameSettings.caveSize = 0;
				
				GameSettings.treeFrequency = 0.4f;
				GameSettings.treeDensity = 4;

				GameSettings.FlatWorld = false;
				if(GameSettings.FlatWorld == false)
				{
					SceneManager.LoadScene ("Scene");
				}
			}

			if (FlatWorld) {
				Serialization.saveFolderName = "FlatWorldData";
				GameSettings.stoneMountainHeight = 0;
				GameSettings.stoneBaseNoise = 0;
				GameSettings.stoneBaseNoiseHeight = 0;

				GameSettings.dirtBaseHeight = 1;
				GameSettings.dirtNoise = 0f;
				GameSettings.dirtNoiseHeight = 0;

				GameSettings.caveFrequency = 0f;
				GameSettings.caveSize = 0;

				GameSettings.treeFrequency = 0.40f;
				GameSettings.treeDensity = 4;

				GameSettings.FlatWorld = true;
				if(GameSettings.FlatWorld == true)
				{
					SceneManager.LoadScene ("Scene");
				}
			}
		}
	}
}
