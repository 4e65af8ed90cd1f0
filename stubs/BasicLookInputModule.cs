// Stand-in for the gaze input module of Unity's UI event system (part of the host, not rebuilt):
// a behaviour the game turns on and off. Gaze presses come from the host program.
public class BasicLookInputModule : UnityEngine.Behaviour { }
