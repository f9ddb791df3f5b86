// Stand-in for the Unity engine, which is not rebuilt: only the members the script and example use.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		/// <summary>
		/// Null by default, where Unity starts new objects as "Untagged".
		/// </summary>
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new();

		public GameObject() => transform = AddComponent<Transform>();

		public void SetActive(bool value) => activeSelf = value;

		public bool CompareTag(string value) => tag == value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		//Calls the method, public or private, on each component that has it
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components)
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, new[] { value });
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		/// <summary>
		/// Only stored here; Unity's setter also moves the object under the new parent in the
		/// hierarchy.
		/// </summary>
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public float drag;
	}

	public class NavMeshAgent : Component
	{
		public float stoppingDistance;
	}
}
