using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game: builds its scenes, runs its frames and takes typed input, one step
/// a line (the README has the line format), printing after each step what a player would notice change.
/// </summary>
public static class Program
{
	static Dictionary<string, string> shown = new Dictionary<string, string>();

	public static void Main(string[] args)
	{
		if (args.Length > 0) Application.persistentDataPath = args[0];
		Console.WriteLine("saves in " + Application.persistentDataPath);
		Scenes.Register();
		Host.SoundStarted += (source, clip) => Console.WriteLine("sound " + clip.name + " at volume " + source.volume);
		Host.LoadScene("Menu");
		Report();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Step(line);
			Report();
		}
		Host.Quit();
	}

	/// <summary>
	/// Holds the named keys, presses the @buttons, sets name=value widgets and look=yaw,pitch, then
	/// runs *N frames (one by default) and lets everything go.
	/// </summary>
	static void Step(string line)
	{
		int frames = 1;
		List<Action[]> pressed = new List<Action[]>();
		Host.held.Clear();
		foreach (string token in line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
		{
			KeyCode key;
			string[] pair = token.Split('=');
			if (token.StartsWith("*")) frames = token.Length > 1 ? int.Parse(token.Substring(1)) : 1;
			else if (token.StartsWith("@") && Scenes.Buttons.ContainsKey(token.Substring(1))) pressed.Add(Scenes.Buttons[token.Substring(1)]);
			else if (pair.Length == 2 && pair[0] == "look") Look(pair[1]);
			else if (pair.Length == 2 && Widget(pair[0], pair[1])) continue;
			else if (Enum.TryParse(token, true, out key) && !char.IsDigit(token[0])) Host.held.Add(key);
			else Console.WriteLine("unknown: " + token);
		}
		foreach (Action[] button in pressed) button[0]();
		Host.Frames(frames);
		foreach (Action[] button in pressed) if (button[1] != null) button[1]();
		Host.held.Clear();
	}

	/// <summary>Turns the head, as the headset would, to yaw and pitch degrees.</summary>
	static void Look(string angles)
	{
		string[] parts = angles.Split(',');
		GameObject head = GameObject.Find("Head");
		if (head == null || parts.Length != 2) { Console.WriteLine("no head to turn"); return; }
		head.transform.localRotation = Quaternion.Euler(Number(parts[1]), Number(parts[0]), 0);
	}

	static bool Widget(string name, string value)
	{
		foreach (GameObject go in Host.SceneObjects)
		{
			if (go.name != name) continue;
			if (go.GetComponent<Slider>() != null) { go.GetComponent<Slider>().value = Number(value); return true; }
			if (go.GetComponent<Toggle>() != null) { go.GetComponent<Toggle>().isOn = value == "on" || value == "true" || value == "1"; return true; }
		}
		return false;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Prints what appeared, disappeared or changed: each text, image and sprite, placed object, the highlight,
	/// chunks loaded, field of view, crosshair, sun, player and scene.
	/// </summary>
	static void Report()
	{
		Dictionary<string, string> now = new Dictionary<string, string>();
		now["scene"] = SceneManager.GetActiveScene().name;
		foreach (GameObject go in Host.SceneObjects)
		{
			if (!go.activeInHierarchy) continue;
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			SpriteRenderer face = go.GetComponent<SpriteRenderer>();
			Camera camera = go.GetComponent<Camera>();
			if (text != null && text.enabled) now[Path(go)] = "\"" + text.text.Replace("\n", " / ") + "\"";
			if (image != null && image.enabled) now[Path(go)] = (image.sprite ? image.sprite.name + " " : "") + image.color;
			if (face != null && face.enabled) now[Path(go)] = face.sprite ? face.sprite.name : "no sprite";
			if (go.name == "SelectedBlock(Clone)") now["highlight"] = go.transform.position.ToString();
			Transform parent = go.transform.parent;
			if (parent != null && (parent.name == "Container" || parent.name == "RailContainer"))
			{
				string placed = Path(go) + " at " + go.transform.position;
				while (now.ContainsKey(placed)) placed += " again";
				now[placed] = "yaw " + Degrees(go.transform.forward.x, go.transform.forward.z);
			}
			if (go.name == "Player")
			{
				now["player"] = go.transform.position.ToString();
				now["chunks loaded"] = LoadChunks.chunksLoaded.ToString();
			}
			if (camera != null) now["field of view"] = camera.fieldOfView.ToString();
			if (go.name == "Cursor") now["crosshair"] = go.GetComponent<MeshRenderer>().enabled ? "shown" : "hidden";
			if (go.name == "Sun")
			{
				// The sun turns about its own x axis, which stays level: its angle is its forward's below level.
				Vector3 level = Vector3.Cross(go.transform.right, Vector3.up);
				now["sun"] = Degrees(-go.transform.forward.y, Vector3.Dot(go.transform.forward, level)) + " degrees";
			}
		}
		foreach (KeyValuePair<string, string> item in now)
		{
			string before;
			if (!shown.TryGetValue(item.Key, out before)) Console.WriteLine("+ " + item.Key + ": " + item.Value);
			else if (before != item.Value) Console.WriteLine("~ " + item.Key + ": " + item.Value);
		}
		foreach (string key in shown.Keys)
			if (!now.ContainsKey(key)) Console.WriteLine("- " + key);
		shown = now;
	}

	/// <summary>The angle of the direction (y, x) from x toward y, in whole degrees from 0 to 359.</summary>
	static int Degrees(float y, float x) { return ((int)Math.Round(Math.Atan2(y, x) * 180 / Math.PI) + 360) % 360; }

	static string Path(GameObject go)
	{
		Transform parent = go.transform.parent;
		return parent == null ? go.name : Path(parent.gameObject) + "/" + go.name;
	}
}
