using UnityEngine;

/// <summary>
/// Holds static ad flags for other scripts; Start does nothing.
/// </summary>
public class ImmersvControl : MonoBehaviour
{
	//Setup this story data in the UI. Login to dash.immersv.com and create a story.
	private const string APP_ID = "YOUR_APP_ID";
	private const string PLACEMENT_ID = "YOUR_PLACEMENT_ID";
    public static bool ReadyToShowAd = false;
    public static bool HasShowAdd;

    // Use this for initialization
    void Start()
    {

    }
}
