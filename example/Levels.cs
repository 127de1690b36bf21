using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each level from code, as the editor's scenes would hold it: the objects, names, tags,
/// parents, positions and colliders that the scripts look up, and their public fields.
/// </summary>
public static partial class Levels
{
	// The objects of the level being built, by name, inactive ones too.
	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	public static void Build(int level)
	{
		made.Clear();
		if (level == 0)
			Menu();
		else if (level == 1)
			EpisodeOne();
		else if (level == 2)
			EpisodeTwo();
	}

	static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

	/// <summary>A new object; inactive ones are made inactive before anything is added to them.</summary>
	static GameObject Make(string name, Vector3 position, string tag = null, GameObject parent = null,
		bool collider = false, bool active = true, float size = 0.5f)
	{
		GameObject go = new GameObject(name);
		made[name] = go;
		if (!active)
			go.SetActive(false);
		if (tag != null)
			go.tag = tag;
		go.transform.parent = parent?.transform;
		go.transform.position = position;
		go.transform.localScale = V(size, size, size);
		if (collider)
			go.AddComponent<Collider>();
		return go;
	}

	/// <summary>Adds a component and gives each of its empty texture, clip and material fields a blank
	/// placeholder named after the field.</summary>
	static T Add<T>(GameObject go) where T : Component
	{
		T c = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(c) != null)
				continue;
			if (typeof(Texture).IsAssignableFrom(f.FieldType))
				f.SetValue(c, new Texture2D(1, 1) { name = f.Name });
			else if (f.FieldType == typeof(AudioClip))
				f.SetValue(c, new AudioClip(f.Name));
			else if (f.FieldType == typeof(Material))
				f.SetValue(c, new Material(f.Name));
		}
		return c;
	}

	/// <summary>Points each empty public GameObject field at the object named after the field.</summary>
	static T Link<T>(T c) where T : Component
	{
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.FieldType == typeof(GameObject) && f.GetValue(c) == null && made.TryGetValue(f.Name, out GameObject go))
				f.SetValue(c, go);
		return c;
	}

	/// <summary>An AudioSource whose clip is a placeholder named after its object.</summary>
	static AudioSource Sound(GameObject go)
	{
		AudioSource source = go.GetComponent<AudioSource>() ?? go.AddComponent<AudioSource>();
		source.clip = new AudioClip(go.name);
		return source;
	}

	static void Menu()
	{
		GameObject head = Make("Main Camera", V(0, 1, 0), "MainCamera");
		head.AddComponent<Camera>();
		GameObject gui = Make("InteractGui", V(0, 1, 0.5f));
		gui.AddComponent<Renderer>();
		Add<InteractGui>(gui);
		Add<PlayerMenuControl>(head).interactGuiObject = gui;
		Make("Door01", V(-3, 1, 5), "door01", collider: true, size: 1);
		Make("Door02", V(3, 1, 5), "door02", collider: true, size: 1);
		Make("ComingSoon", V(0, 1, 5), "comingSoon", collider: true, size: 1);
		Make("Wall", V(0, 1, -5), collider: true, size: 1);
	}
}
