// Stand-in for the engine's object model (UnityEngine): objects that equal null once destroyed,
// game objects with components, the transform hierarchy and script behaviours.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		// A destroyed object equals null and is false, as the engine reports it.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = ReferenceEquals (a, null) || a.destroyed;
			bool bNull = ReferenceEquals (b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		/// <summary>
		/// Only references are compared here, so a destroyed object is not Equals(null). Unity's
		/// Equals goes through the same null check as ==.
		/// </summary>
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		// Takes effect at the end of the frame.
		public static void Destroy (Object o) { Engine.destroyLater (o); }
		public static void DestroyObject (Object o) { Engine.destroyLater (o); }

		/// <summary>
		/// Only a GameObject can be cloned here, and passing a component throws
		/// InvalidCastException. Unity clones the component's object and returns the copied
		/// component.
		/// </summary>
		public static Object Instantiate (Object original) { return Engine.clone ((GameObject)original); }

		public override string ToString () { return name; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();
		internal bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.register (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get {
				Transform p = transform.parent;
				return active && (ReferenceEquals (p, null) || p.gameObject.activeInHierarchy);
			}
		}

		public void SetActive (bool value)
		{
			if (value == active) {
				return;
			}
			bool before = activeInHierarchy;
			active = value;
			if (before != activeInHierarchy) {
				Engine.activeChanged (this, !before);
			}
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components) {
				if (type.IsInstanceOfType (c) && !c.destroyed) {
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof(T)); }

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			Engine.added (c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		// Active objects only, as the engine searches.
		public static GameObject Find (string name)
		{
			foreach (GameObject o in Engine.sceneObjects ()) {
				// The whole name is compared, so a slash-separated path finds only an object named
				// exactly that. Unity's Find follows such a path down the hierarchy.
				if (o.name == name && o.activeInHierarchy) {
					return o;
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// A tag that was never defined just finds nothing and gives null in this stub, whereas
			// Unity throws for it.
			foreach (GameObject o in Engine.sceneObjects ()) {
				if (o.tag == tag && o.activeInHierarchy) {
					return o;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform> ();

		public Transform parent { get { return parentTransform; } }

		public Vector3 lossyScale {
			get { return ReferenceEquals (parentTransform, null) ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return ReferenceEquals (parentTransform, null) ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = ReferenceEquals (parentTransform, null) ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return ReferenceEquals (parentTransform, null) ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = ReferenceEquals (parentTransform, null) ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 local = Quaternion.Inverse (rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3 (local.x / s.x, local.y / s.y, local.z / s.z);
		}

		public Vector3 InverseTransformPoint (float x, float y, float z) { return InverseTransformPoint (new Vector3 (x, y, z)); }

		public void SetParent (Transform newParent) { SetParent (newParent, true); }

		// With worldPositionStays the object keeps where it is in the world; otherwise its local
		// values are kept under the new parent.
		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool wasActive = gameObject.activeInHierarchy;
			if (!ReferenceEquals (parentTransform, null)) {
				parentTransform.children.Remove (this);
			}
			parentTransform = newParent;
			if (!ReferenceEquals (newParent, null)) {
				newParent.children.Add (this);
			}
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = ReferenceEquals (newParent, null) ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3 (scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
			if (wasActive != gameObject.activeInHierarchy) {
				Engine.activeChanged (gameObject, !wasActive);
			}
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (value != isEnabled) {
					isEnabled = value;
					Engine.enabledChanged (this);
				}
			}
		}

		internal bool enabledField { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public void Invoke (string methodName, float time) { Engine.invokeLater (this, methodName, time); }

		public void CancelInvoke (string methodName) { Engine.cancelInvoke (this, methodName); }

		public static void print (object message) { Debug.Log (message); }
	}
}
