// The Unity engine's plain stand-in (see README): objects, the scene and components, only as src/ calls them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A new GameObject in the scene with the original's name and tag; a Transform original gives the copy's transform.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(from.name) { tag = from.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is Transform ? copy.transform : copy;
		}

		// The object leaves the scene once Time.time has moved on t seconds.
		public static void Destroy(Object obj, float t)
		{
			((GameObject)obj).destroyTime = Time.time + t;
		}
	}

	public class GameObject : Object
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		internal float destroyTime = float.PositiveInfinity;
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find(c => c is T) as T;
		}

		// Live objects only: the inactive ones and those whose Destroy time has come are left out.
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			scene.RemoveAll(g => Time.time >= g.destroyTime);
			return scene.FindAll(g => g.active && g.tag == tag).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		// For the host: empties the scene before it builds a new one.
		public static void ClearScene()
		{
			scene.Clear();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}
}
