// A stand-in for the Unity engine, not the engine. It holds only what this project, its example and
// its tests call. Camera.Render draws nothing: it writes one line naming the camera to the console.
namespace UnityEngine
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Threading;

	public class Object
	{
		static int lastInstanceID = 0;
		readonly int instanceID = Interlocked.Increment(ref lastInstanceID);

		public string name = "";

		public int GetInstanceID() { return instanceID; }

		// True for an object that exists.
		public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class Behaviour : Component { }
	public class MonoBehaviour : Behaviour { }
	public class ScriptableObject : Object { }
	public class Sprite : Object { }

	public class GameObject : Object
	{
		public int layer = 0;
		List<Component> components = new List<Component>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// Calls the method of that name, public or private, on each component that has one.
		public void SendMessage(string methodName)
		{
			foreach (Component component in components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(component, null);
			}
		}
	}

	public class Camera : Behaviour
	{
		public void Render() { Console.WriteLine("Camera " + name + " rendered"); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Matrix4x4
	{
		public float m00, m01, m02, m03;
		public float m10, m11, m12, m13;
		public float m20, m21, m22, m23;
		public float m30, m31, m32, m33;
	}

	public struct Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI * 2f / 360f;

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.Assertions
{
	public class Assert { }
}
