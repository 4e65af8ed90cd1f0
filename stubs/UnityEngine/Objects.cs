// Stand-in for the Unity engine (not the engine itself): objects, components and transforms as the
// game's scripts use them. Host.cs runs their lifecycle frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public string name
		{
			get { Component c = this as Component; return c != null ? c.gameObject.name : objectName; }
			set { Component c = this as Component; if (c != null) c.gameObject.name = value; else objectName = value; }
		}

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the name alone, where Unity adds the type in parentheses after it.
		/// </summary>
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Host.Clone(original, position, rotation); }

		/// <summary>
		/// Takes effect at the end of the frame, for the object and its children.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// Only a GameObject is queued. A component passed here is ignored, where Unity removes
			// that component from its object.
			GameObject go = obj as GameObject;
			if (go) Host.destroyQueue.Add(go);
		}

		/// <summary>
		/// A component passed here throws on the cast, where Unity keeps the component's whole
		/// object across loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).keep = true; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true, asset, keep;
		/// <summary>
		/// Any string is taken, where Unity throws on a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.owner = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes and no OnEnable or OnDisable runs, where Unity runs Awake and
		/// OnEnable at once on activation. Here a newly active object's behaviours first wake in
		/// the next Host.Frame.
		/// </summary>
		public void SetActive(bool value) { activeSelfValue = value; }

		internal GameObject root { get { Transform t = transform; while (t.parent != null) t = t.parent; return t.gameObject; } }
		internal bool inScene { get { return !destroyed && !root.asset; } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				Host.behaviours.Add(b);
				if (!Host.loading && inScene && activeInHierarchy) Host.Awake(b);
			}
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T) return c as T;
			return null;
		}

		public static GameObject Find(string name) { return Host.FindActive(o => o.name == name); }
		public static GameObject FindWithTag(string tag) { return Host.FindActive(o => o.tag == tag); }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Calls the named method, private ones too, after delay seconds and then every rate seconds.
		/// </summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 localPositionValue;
		Quaternion localRotationValue = Quaternion.identity;
		Vector3 localScaleValue = Vector3.one;
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = Quaternion.Normalize(value); } }
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
		internal Vector3 lossyScale { get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); } }

		public Transform parent { get { return parentValue; } set { SetParent(value); } }

		/// <summary>
		/// Keeps the world position, rotation and scale.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			Vector3 p = position, s = lossyScale;
			Quaternion r = rotation;
			if (parentValue != null) parentValue.children.Remove(this);
			parentValue = newParent;
			if (newParent != null) newParent.children.Add(this);
			position = p;
			rotation = r;
			Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
			localScaleValue = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
		}

		public Vector3 position
		{
			get { return parentValue == null ? localPositionValue : parentValue.position + parentValue.rotation * Vector3.Scale(parentValue.lossyScale, localPositionValue); }
			set
			{
				if (parentValue == null) { localPositionValue = value; return; }
				Vector3 d = Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position);
				Vector3 s = parentValue.lossyScale;
				localPositionValue = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * Quaternion.Normalize(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void Rotate(Vector3 eulers) { localRotation = localRotationValue * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		/// <summary>
		/// Turns forward toward the point with up toward world up; a point on or straight above or
		/// below the object leaves the rotation alone.
		/// </summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 f = worldPosition - position;
			if (Vector3.Cross(Vector3.up, f).magnitude < 1e-5f) return;
			rotation = Quaternion.LookRotation(f, Vector3.up);
		}

		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
	}
}
