using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persists across scenes and copies menu widget values into static fields each frame, so other
/// scripts read settings from these statics, not from the UI.
/// </summary>
public class GameSettings : MonoBehaviour {
	public GameObject Menu; // Menu Game Object

	public GameObject gameSettings; // Game settings panel
	public GameObject ControlsSettings; // Controls settings panel
	public GameObject GraphicsSettings; // Graphics settings panel

	public GameObject EventSystem; // Eventsystem
    
    public GameObject MasterVolumeSlider; // Game object for the slider
    public GameObject SFXVolumeSlider; // Game object for the slider
    public GameObject MusicVolumeSlider; // Game object for the slider
    public GameObject RenderDistanceSlider; // Game Object for the render distance slider
	public GameObject xAxisToggle; // Game Object for enabling or disabling multi-axis looking
	public GameObject yAxisToggle; // Game Object for enabling or disabling multi-axis looking
	public GameObject AlwayseDayToggle; // Game Object for enabling or disabling alwayse day
	public GameObject ShowCrosshairToggle; // Game Object for showing or hiding the crosshair

    public GameObject FOVSlider; // Game object for the slider
    public Text FOVValue; // Text showing the FOV value

    public GameObject ShowArmToggle; // Game Object for showing or hiding the arm
    public GameObject ChairModeToggle; // Game Object for enabling or disabling chair mode

	[Header("The Quality Settings Buttons")]
	public GameObject min; // Button for the minimum quality setting
    public GameObject low; // Button for the low quality setting
    public GameObject medium; // Button for the medium quality setting
    public GameObject high; // Button for the high quality setting
    public GameObject veryHigh; // Button for the very high quality setting

	private bool _Min; // Is the min quality setting on?
    private bool _Low; // Is the low quality setting on?
    private bool _Medium; // Is the medium quality setting on?
    private bool _High; // Is the high quality setting on?
    private bool _VeryHigh; // Is the very high quality setting on?

	[Header("The Side Menu Buttons")]
	public GameObject GameSettingsButton; // Game Settings Button
    public GameObject ControlsSettingsButton; // Controls Settings Button
    public GameObject GraphicsSettingsButton; // Graphics Settings Button

	private bool GameSettingsOpen; // Is the game settings panel open?
    private bool ControlsSettingsOpen; // Is the controls settings panel open?
	private bool QualitySettingsOpen; // Is the graphics settings panel open?

	public static bool SettingsMenuOpen; // Is the Settings menu open?

	public static bool FlatWorld;

	// Movement
	public static bool Creative;
	public static bool Survival;

	[Header("Render Distance In Chunks")]
	[Range(2, 15)] public float RenderDistance; // The render distance in chunks

	[Header("How fast chunks are generated")]
    public float ChunkGenerationRate; // How fast the chunks are generated

	[Range(1,  20), Header("build between these values (min < max)")]
	public float minDistanceToBuild;
    [Range(1, 20)]
    public float maxDistanceToBuild;

	//Time Settings
	[Range(0.00001f, 0.005f), Header("day/night cycle Settings")]
	public float DayNightSpeed;
	public static bool alwayseDay = false; // Alwayse day

	// Show details
	public static bool showCrosshair;
	public static bool ChairMode; // Chair mode

	[Range(0, 1), Header("")]
	public float MasterVolume; // Volume Settings
    public static float MusicVolume; // Volume Settings
    public static float SFXVolume; // Volume Settings
	[Header("")]
	public float FOV; // Field of Veiw
	public static float ChunksToLoad;

	// World settings
    public static float stoneBaseHeight; // The base height of the stone
    public static float CoalHeight; // The coal height of the stone
    public static float SilverHeight; // The silver height of the stone
    public static float GoldHeight; // The gold height of the stone
    public static float stoneBaseNoise; // The base noise of the stone
    public static float stoneBaseNoiseHeight; // How much the noise alters the terrain
    public static float stoneMountainHeight; // How tall the mountains are
    public static float stoneMountainFrequency; // How many mountains
    public static float stoneMinHeight; // How low the stone can go before it starts to get cut off

    public static float dirtBaseHeight; // How high the dirt can go
    public static float dirtNoise; // Dirt noise
    public static float dirtNoiseHeight; // How high the dirt noise raises the dirt up

    public static float caveFrequency; // How many caves there are
    public static int caveSize; // How big the cave are
    public static float treeFrequency; // How many trees there are
    public static int treeDensity; // How many trees there are

    void Awake()
    {
        // Kept alive across scene loads so the menu and the static settings it feeds survive a
        // world reload.
        DontDestroyOnLoad(gameObject);
        Creative = true;
        Menu.SetActive(false);
        showCrosshair = true;
        // Frame rate is capped at 30 for the whole app.
        Application.targetFrameRate = 30;
        SaveLoad.worldName = "Standard";
        System.GC.Collect();
        FOV = 90;
    }

    void Start() {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        EventSystem.GetComponent<BasicLookInputModule>().enabled = true;
        // Infinity is passed to LoadChunks every FixedUpdate, so no rate limit is set from here.
        ChunkGenerationRate = float.PositiveInfinity;
        maxDistanceToBuild = 15;
        QualitySettings.antiAliasing = 0;
        QualitySettings.shadowCascades = 2;
        // Level 1 matches _Low being true, so SetColor highlights the Low button at start.
        QualitySettings.SetQualityLevel(1);
        _Low = true;
        Creative = true;

        Serialization.saveFolderName = "NormalWorldData";
        // START
        stoneBaseHeight = -20;
        CoalHeight = -5;
        SilverHeight = -15;
        GoldHeight = -30;
        stoneBaseHeight = 4;
        stoneMountainHeight = 48;
        stoneMountainFrequency = 0.008f;
        stoneMinHeight = -12;

        dirtBaseHeight = 1;
        dirtNoise = 0.04f;
        dirtNoiseHeight = 3;

        caveFrequency = 0;
        caveSize = 0;
        treeFrequency = 0.4f;
        treeDensity = 4;
    }

	private void Update () {
		// The label is written before the slider is read, so it shows last frame's value;
		// FloorToInt truncates, so 89.7 shows "89".
		FOVValue.GetComponent<Text> ().text = "" + Mathf.FloorToInt (FOV);
		FOV = FOVSlider.GetComponent<Slider> ().value;

        // The pause key is only handled on Android and in the macOS editor.
        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.OSXEditor)
		{
			// On P or Esc key
			if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown("p") || CustomInput.GetButtonDown("Pause"))
			{
				// The same key opens and closes; opening always lands on the game tab, and look
				// selection is off while the menu is open.
				if (Menu.activeSelf == false)
				{
					Menu.SetActive(true);
					GameMenu();
					SettingsMenuOpen = true;
					if (EventSystem.GetComponent<BasicLookInputModule>() != null)
						EventSystem.GetComponent<BasicLookInputModule>().enabled = false;
				}
				else
				{
					Menu.SetActive(false);
					SettingsMenuOpen = false;
					if (EventSystem.GetComponent<BasicLookInputModule>() != null)
						EventSystem.GetComponent<BasicLookInputModule>().enabled = true;
				}
			}
		}

		// These Cardboard options are forced every frame, overriding any change made elsewhere.
		Cardboard.SDK.EnableSettingsButton = false;
		Cardboard.SDK.BackButtonMode = Cardboard.BackButtonModes.Off;
		Cardboard.SDK.EnableAlignmentMarker = false;

        AudioListener.volume = MasterVolume;
        MasterVolume = MasterVolumeSlider.GetComponent<Slider>().value;
		MusicVolume = MusicVolumeSlider.GetComponent<Slider>().value;
        SFXVolume = SFXVolumeSlider.GetComponent<Slider>().value;
        // CheckBox Checked
        if (FlatWorld){
			Serialization.saveFolderName = "FlatWorldData";
			stoneMountainHeight = 0;
			stoneBaseNoise = 0;
			stoneBaseNoiseHeight = 0;
			dirtBaseHeight = 1;
			dirtNoise = 0;
			dirtNoiseHeight = 0;
			caveFrequency = 0;
			caveSize = 0;
			treeFrequency = 0.4f;
			treeDensity = 4;
		}

        // CheckBox Checked
        if (FlatWorld == false){
			Serialization.saveFolderName = "NormalWorldData";
			// START
			stoneBaseHeight = -20;
			CoalHeight = -5;
			SilverHeight = -15;
			GoldHeight = -30;
			stoneBaseHeight = 4;
			stoneMountainHeight = 48;
			stoneMountainFrequency = 0.008f;
			stoneMinHeight = -12;

			dirtBaseHeight = 1;
			dirtNoise = 0.04f;
			dirtNoiseHeight = 3;

			caveFrequency = 0;
			caveSize = 0;
			treeFrequency = 0.4f;
			treeDensity = 4;
		}
	}

	void FixedUpdate () {
		// CheckBox Checked
		if (ShowCrosshairToggle.GetComponent<Toggle>().isOn)
			showCrosshair = true;
		else
			showCrosshair = false;

		// CheckBox Checked
		if (ChairModeToggle.GetComponent<Toggle>().isOn)
			ChairMode = true;
		else
			ChairMode = false;
		
		// CheckBox Checked
		if (AlwayseDayToggle.GetComponent<Toggle>().isOn){
			alwayseDay = true;
			DayNight.Rate = 0; // Set the day/night rate to 0
		} else {
			DayNight.Rate = DayNightSpeed;
			alwayseDay = false;
		}

		// CheckBox Checked
		if (ShowArmToggle.GetComponent<Toggle>().isOn)
			PlayerScript.ToggleFakeArm = true;
		else
			PlayerScript.ToggleFakeArm = false;

		// LoadChunks gets the value from the previous step; the slider is read afterwards and
		// rounded to whole chunks.
		LoadChunks.RenderDistance = RenderDistance;
		LoadChunks.ChunkGenerationRate = ChunkGenerationRate;
		
		RenderDistance = Mathf.Round (RenderDistanceSlider.GetComponent<Slider>().value);

        // Ensure that the Event system stays on
		if (EventSystem == null)
			EventSystem = GameObject.Find("EventSystem");

		// If the menu ISNT active then make the look system work
		if (!Menu.activeInHierarchy && EventSystem.GetComponent<BasicLookInputModule>() != null)
			EventSystem.GetComponent<BasicLookInputModule>().enabled = true;

		// The camera is only changed once controls are set up.
		if (Camera.main && SetControls.ButtonsSet)
		{
			// View distance is half the loaded radius in blocks minus one: 15 chunks gives
			// 15*16/2-1 = 119, 2 chunks gives 15.
			Camera.main.farClipPlane = RenderDistance * Chunk.chunkSize / 2f - 1f; // Change the camera view distance depending on the render distance
			Camera.main.fieldOfView = FOV;
		}
	}

	/// <summary>
	/// Each tab method shows exactly one panel, sets exactly one open flag and refreshes button
	/// colours.
	/// </summary>
	public void ControlsMenu(){
		gameSettings.SetActive(false);
		ControlsSettings.SetActive(true);
		GraphicsSettings.SetActive(false);

		ControlsSettingsOpen = true;
		QualitySettingsOpen = false;
		GameSettingsOpen = false;
		SetColor();
	}

	public void GraphicsMenu(){
		gameSettings.SetActive(false);
		ControlsSettings.SetActive(false);
		GraphicsSettings.SetActive(true);
		
		QualitySettingsOpen = true;
		ControlsSettingsOpen = false;
		GameSettingsOpen = false;
		SetColor();
	}

	public void GameMenu(){
        // Collects garbage whenever the menu opens on the game tab.
        System.GC.Collect();
		gameSettings.SetActive(true);
		ControlsSettings.SetActive(false);
		GraphicsSettings.SetActive(false);

		GameSettingsOpen = true;
		ControlsSettingsOpen = false;
		QualitySettingsOpen = false;
		SetColor();
	}

	/// <summary>
	/// The selected tab and quality button are drawn grey (0.7216, which is 184/255); all others
	/// white.
	/// </summary>
	public void SetColor () {

		if (GameSettingsOpen)
			GameSettingsButton.GetComponent<Image>().color = new Color(0.72156862745098039f, 0.72156862745098039f, 0.72156862745098039f, 01);
		else
			GameSettingsButton.GetComponent<Image>().color = new Color(1, 1, 1, 01);

		if (ControlsSettingsOpen)
			ControlsSettingsButton.GetComponent<Image>().color = new Color(0.72156862745098039f, 0.72156862745098039f, 0.72156862745098039f, 01);
		else
			ControlsSettingsButton.GetComponent<Image>().color = new Color(1, 1, 1, 01);

		if (QualitySettingsOpen)
			GraphicsSettingsButton.GetComponent<Image>().color = new Color(0.72156862745098039f, 0.72156862745098039f, 0.72156862745098039f, 01);
		else
			GraphicsSettingsButton.GetComponent<Image>().color = new Color(1, 1, 1, 01);

		if (_Min)
			min.GetComponent<Image>().color = new Color(0.72156862745098039f, 0.72156862745098039f, 0.72156862745098039f, 01);
		else
			min.GetComponent<Image>().color = new Color(1, 1, 1, 01);
		
		if (_Low)
			low.GetComponent<Image>().color = new Color(0.72156862745098039f, 0.72156862745098039f, 0.72156862745098039f, 01);
		else
			low.GetComponent<Image>().color = new Color(1, 1, 1, 01);

 
	    if (_Medium == true)
	    	medium.GetComponent<Image>().color = new Color (0.72156862745098039f, 0.72156862745098039f, 0.72156862745098039f, 01);
	    else
	    	medium.GetComponent<Image>().color = new Color (1, 1, 1, 01);

		if (_High == true)
	    	high.GetComponent<Image>().color = new Color (0.72156862745098039f, 0.72156862745098039f, 0.72156862745098039f, 01);
	    else
	    	high.GetComponent<Image>().color = new Color (1, 1, 1, 01);

		if (_VeryHigh == true)
	    	veryHigh.GetComponent<Image>().color = new Color (0.72156862745098039f, 0.72156862745098039f, 0.72156862745098039f, 01);
	    else
	    	veryHigh.GetComponent<Image>().color = new Color (1, 1, 1, 01);
	}
 
	/// <summary>
	/// Look selection is turned back on by FixedUpdate once the menu is inactive.
	/// </summary>
	public void Back () {
		Menu.SetActive (false);
		gameSettings.SetActive(false);
		ControlsSettings.SetActive (false);
		GraphicsSettings.SetActive (false);
		SettingsMenuOpen = false;
	}

	/// <summary>
	/// Only raises the respawn flag; PlayerScript acts on it.
	/// </summary>
	public void Reload () {
		Menu.SetActive (false);
		gameSettings.SetActive(false);
		ControlsSettings.SetActive (false);
		GraphicsSettings.SetActive (false);
        System.GC.Collect();
        PlayerScript.Respawn = true;
	}

	/// <summary>
	/// Quality buttons map to project quality levels 0 to 4 and keep exactly one flag true for
	/// SetColor.
	/// </summary>
	public void Minimum () {
        QualitySettings.SetQualityLevel(0);
        _Min = true;
		_Low = false;
		_Medium = false;
		_High = false;
		_VeryHigh = false;
		SetColor();
	}

    public void Low () {
        QualitySettings.SetQualityLevel(1);
        _Min = false;
		_Low = true;
		_Medium = false;
		_High = false;
		_VeryHigh = false;
		SetColor();
	}

	public void Medium () {
		QualitySettings.SetQualityLevel(2);
		_Min = false;
		_Low = false;
		_Medium = true;
		_High = false;
		_VeryHigh = false;
		SetColor();
	}

	public void High () {
        QualitySettings.SetQualityLevel(3);
		_Min = false;
		_Low = false;
		_Medium = false;
		_High = true;
		_VeryHigh = false;
		SetColor();
	}

	public void VeryHigh () {
        QualitySettings.SetQualityLevel(4);
		_Min = false;
		_Low = false;
		_Medium = false;
		_High = false;
		_VeryHigh = true;
		SetColor();
	}

	/// <summary>
	/// Reset slider values are picked up on the next Update and FixedUpdate; the 1000 far plane is
	/// replaced there once controls are set.
	/// </summary>
	public void ClearAll () {
		Menu.SetActive (false);
		gameSettings.SetActive(false);
		ControlsSettings.SetActive (false);
		GraphicsSettings.SetActive (false);

		Creative = true;

		Cardboard.SDK.EnableSettingsButton = false;
		Cardboard.SDK.BackButtonMode = Cardboard.BackButtonModes.Off;
		Cardboard.SDK.EnableAlignmentMarker = false;
		RenderDistanceSlider.GetComponent<Slider>().value = 15f;
        FOVSlider.GetComponent<Slider>().value = 90;
		if (Camera.main)
			Camera.main.farClipPlane = 1000f;
	}
}
