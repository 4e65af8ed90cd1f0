using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the start program's scenes, as a fresh process would: the game's statics
/// at their start values, saves in a folder of the test's own.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly string saves = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected readonly List<string> sounds = new List<string>();

	protected Play() { Fresh(); }

	/// <summary>Quits as Unity quits and starts again on the same saves.</summary>
	protected void Restart()
	{
		Host.Quit();
		Fresh();
	}

	void Fresh()
	{
		foreach (Type type in typeof(PlayerScript).Assembly.GetTypes())
		{
			if (type.Name.Contains("<") || type.ContainsGenericParameters) continue;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (type.TypeInitializer != null) Initialize(type);
		}
		Host.Reset();
		Host.SoundStarted += (source, clip) => sounds.Add(clip.name);
		Application.persistentDataPath = saves;
		Scenes.Register();
		Host.LoadScene("Menu");
	}

	/// <summary>Runs the type's static initializer again, which reflection's Invoke does only once.</summary>
	static void Initialize(Type type)
	{
		DynamicMethod rerun = new DynamicMethod("Initialize", null, Type.EmptyTypes, type.Module, true);
		ILGenerator il = rerun.GetILGenerator();
		il.Emit(OpCodes.Call, type.TypeInitializer);
		il.Emit(OpCodes.Ret);
		rerun.Invoke(null, null);
	}

	public void Dispose()
	{
		Exception[] errors = Host.errors.ToArray();
		Host.Reset();
		if (Directory.Exists(saves)) Directory.Delete(saves, true);
		Assert.Empty(errors);
	}

	protected static LoadChunks World { get { return GameObject.Find("Player").GetComponent<LoadChunks>(); } }
	protected static Transform Player { get { return GameObject.Find("Player").transform; } }
	protected static Transform Highlight { get { return GameObject.Find("SelectedBlock(Clone)").transform; } }
	protected static Transform Container { get { return GameObject.Find("Container").transform; } }

	/// <summary>
	/// Chooses a world with a key held, as a player would, and lets it generate. TerrainGen copies the
	/// world settings when first used, in a fresh game after GameSettings' first frame; in this
	/// process it was used before, so the copy is made again there and the world built anew.
	/// </summary>
	protected static void Begin(string world = "FlatWorld")
	{
		Host.held.Add(KeyCode.Space);
		Scenes.Buttons[world][0]();
		Host.Frame();
		Host.held.Clear();
		Host.Frame();
		Initialize(typeof(TerrainGen));
		foreach (Chunk chunk in World.chunks.Values) UnityEngine.Object.Destroy(chunk.gameObject);
		World.chunks.Clear();
		LoadChunks.chunksLoaded = 0;
		Host.Frames(2);
	}

	/// <summary>Binds Jump, Place, Remove and Inventory to Space, Q, R and E on the platform's prompts.</summary>
	protected static void BindControls()
	{
		foreach (KeyCode key in new[] { KeyCode.Space, KeyCode.Q, KeyCode.R, KeyCode.E })
		{
			Host.Frames(16);
			Press(key);
		}
		Host.Frames(16);
	}

	protected static void Ready(string world = "FlatWorld")
	{
		Begin(world);
		BindControls();
	}

	/// <summary>Holds the keys for the frames, then lets them go.</summary>
	protected static void Press(KeyCode key, int frames = 1)
	{
		Host.held.Add(key);
		Host.Frames(frames);
		Host.held.Remove(key);
	}

	/// <summary>A gaze press on a button of the scene, as the start program makes it.</summary>
	protected static void Click(string button)
	{
		Action[] actions = Scenes.Buttons[button];
		actions[0]();
		if (actions[1] != null) actions[1]();
	}

	protected static T Widget<T>(string name) where T : Component
	{
		foreach (GameObject go in Host.SceneObjects)
			if (go.name == name && go.GetComponent<T>() != null) return go.GetComponent<T>();
		return null;
	}

	/// <summary>
	/// Turns the head to yaw and pitch degrees and puts the player where the head's ray meets point
	/// three units on, then runs a frame.
	/// </summary>
	protected static void AimAt(Vector3 point, float yaw, float pitch)
	{
		Transform head = GameObject.Find("Head").transform;
		Quaternion look = Quaternion.Euler(pitch, yaw, 0);
		Player.position = point - look * Vector3.forward * 3 - head.localPosition;
		head.localRotation = look;
		Host.Frame();
	}

	/// <summary>Looks straight down at the top of the highest block of the column; gives its height.</summary>
	protected static int AimDown(int x, int z)
	{
		int y = Ground(x, z);
		AimAt(new Vector3(x, y + 0.5f, z), 0, 90);
		return y;
	}

	protected static int Ground(int x, int z)
	{
		int y = 63;
		while (World.GetBlock(x, y, z) is BlockAir) y--;
		return y;
	}

	protected static string BlockAt(int x, int y, int z) { return World.GetBlock(x, y, z).ToString(); }

	protected static Transform Placed(string tag)
	{
		foreach (Transform child in Container)
			if (child.tag == tag) return child;
		return null;
	}
}
