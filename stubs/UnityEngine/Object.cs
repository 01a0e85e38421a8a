// Stand-in for the Unity engine's scene objects (not Unity): only the members that the game's scripts call,
// each doing the plain thing. The player loop that drives them is in Player.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public HideFlags hideFlags;

		/// <summary>
		/// This does nothing in the stub; Unity keeps the object alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public enum HideFlags
	{
		None,
		HideInHierarchy
	}

	public class HideInInspector : Attribute
	{
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		public object StartCoroutine(System.Collections.IEnumerator routine)
		{
			return Player.StartCoroutine(routine);
		}
	}

	public class GameObject : Object
	{
		public string name;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public Camera camera
		{
			get { return (Camera)GetComponent(typeof(Camera)); }
		}

		public static GameObject Find(string name)
		{
			return Player.objects.Find(o => o.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		// What Unity's messages do: calls the method of that name, public or not, on each script here.
		internal void Send(string method, object[] args)
		{
			foreach(Component component in components.ToArray()){
				if(component is MonoBehaviour){
					Player.Call((MonoBehaviour)component, method, args);
				}
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);
		List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent)
		{
			// This only adds the transform to the parent's child list. Unlike Unity, it keeps no
			// link back to the parent and never removes it from an earlier parent.
			parent.children.Add(this);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;

		public static Camera main
		{
			get
			{
				// This takes the first object that has any Camera. Unity takes the first enabled
				// camera tagged MainCamera.
				GameObject holder = Player.objects.Find(o => o.camera != null);
				return holder == null ? null : holder.camera;
			}
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture2D : Object
	{
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUIStyle
	{
	}
}
