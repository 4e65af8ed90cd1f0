// Stand-in for the Cardboard headset SDK (a device, not rebuilt): the settings the game turns off.
public class Cardboard
{
	public enum BackButtonModes { Off }

	public static readonly Cardboard SDK = new Cardboard();

	public bool EnableSettingsButton = true;
	public BackButtonModes BackButtonMode;
	public bool EnableAlignmentMarker = true;
}
