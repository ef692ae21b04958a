// Stand-in for the Unity engine: Object, Component, MonoBehaviour and GameObject, with only the
// members this project's scripts, example and tests call. Written from how the scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		internal bool destroyed;

		/// <summary>
		/// Removes a component or a whole object (its children too); its invokes and coroutines stop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Engine.destroy(obj);
		}

		public override string ToString ()
		{
			return name + " (" + GetType().Name + ")";
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal int resumeFrame;
		internal double resumeTime;
		internal MonoBehaviour owner;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.startCoroutine(this, routine);
		}

		/// <summary>
		/// Calls the named method of this script, private ones too, after time seconds of game time.
		/// </summary>
		public void Invoke (string methodName, float time)
		{
			Engine.invoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invoke(this, methodName, time, repeatRate);
		}

		public static void print (object message)
		{
			Debug.Log(message);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> componentList = new List<Component>();
		bool active = true;

		public Transform transform { get; private set; }

		/// <summary>
		/// A RectTransform among the components takes the place of the plain Transform, as in Unity.
		/// </summary>
		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			componentList.Add(transform);
			Engine.objects.Add(this);
			foreach (Type type in components)
				if (type != typeof(RectTransform)) AddComponent(type);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T) AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds the component and sends it Awake at once.
		/// </summary>
		public Component AddComponent (Type type)
		{
			Component component = (Component) Activator.CreateInstance(type);
			component.gameObject = this;
			componentList.Add(component);
			if (component is MonoBehaviour) Engine.sendMessage((MonoBehaviour) component, "Awake");
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in componentList)
				if (component is T) return (T) (object) component;
			return default(T);
		}

		/// <summary>
		/// The first active object of that name, or null.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject gameObject in Engine.objects)
				if (gameObject.name == name && gameObject.activeInHierarchy) return gameObject;
			return null;
		}
	}
}
