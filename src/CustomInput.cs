using UnityEngine;

/// <summary>
/// Actions bound to keys that the player chooses (SetControls). Slots: 0 Jump, 1 Place, 2 Remove,
/// 3 Inventory, 4 FlyUp, 5 FlyDown, 6 Pause, 7 SelectNextItem, 8 SelectPreviousItem and 9 the axis
/// otherAxis, which has a positive and a negative key. A slot bound to KeyCode.None never fires.
/// </summary>
public static class CustomInput {

	static string[] actions = { "Jump", "Place", "Remove", "Inventory", "FlyUp", "FlyDown", "Pause",
		"SelectNextItem", "SelectPreviousItem", "otherAxis" };
	static KeyCode[] positiveKeys = new KeyCode[actions.Length];
	static KeyCode[] negativeKeys = new KeyCode[actions.Length];

	public static void RebindInput(int slot, bool positive, KeyCode key){
		if (positive)
			positiveKeys [slot] = key;
		else
			negativeKeys [slot] = key;
	}

	static KeyCode Key(string action, bool positive = true){
		int slot = System.Array.IndexOf (actions, action);
		if (slot < 0)
			return KeyCode.None;
		return positive ? positiveKeys [slot] : negativeKeys [slot];
	}

	public static bool GetButton(string action){
		return Input.GetKey (Key (action));
	}

	public static bool GetButtonDown(string action){
		return Input.GetKeyDown (Key (action));
	}

	public static bool GetButtonUp(string action){
		return Input.GetKeyUp (Key (action));
	}

	/// <summary>
	/// 1 while the positive key is held, -1 while the negative one is, otherwise 0.
	/// </summary>
	public static float GetAxis(string axis){
		float value = 0;
		if (Input.GetKey (Key (axis)))
			value += 1;
		if (Input.GetKey (Key (axis, false)))
			value -= 1;
		return value;
	}
}
