// A stand-in for the Unity engine, not Unity: only the members that src/ calls and that its host looks
// through. The vector and rotation maths go to System.Numerics, the placeholders' YAML to YamlDotNet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using YamlDotNet.RepresentationModel;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)");
			foreach (var component in source.components.Where(component => !(component is Transform)))
				copy.Add(component.Copy());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform => GetComponent<Transform>();

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		// The newest object of that name.
		public static GameObject Find(string name) => scene.FindLast(gameObject => gameObject.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component
	{
		// Loads are done at once here: the routine runs to its end.
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext()) { }
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// Position and rotation are plain fields with no parent, so world and local values are the
		/// same thing here, unlike Unity's Transform with its hierarchy.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles => rotation.eulerAngles;

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public class Camera : Component
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;
	}

	public class AnimationClip : Object { }

	public class Animation : Component
	{
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		string playing;

		public void AddClip(AnimationClip clip, string newName) => clips[newName] = clip;

		public bool Play(string animation)
		{
			if (!clips.ContainsKey(animation))
				return false;
			playing = animation;
			return true;
		}

		/// <summary>
		/// A played clip stays playing here until another is played, while in Unity IsPlaying turns
		/// false once a clip that does not loop has ended.
		/// </summary>
		public bool IsPlaying(string name) => playing == name;

		internal override Component Copy()
		{
			var copy = (Animation)base.Copy();
			copy.clips = new Dictionary<string, AnimationClip>(clips);
			return copy;
		}
	}

	public class ResourceRequest
	{
		public Object asset;
	}

	public static class Resources
	{
		/// <summary>
		/// The file is read and parsed before the request is returned, so asset is set at once,
		/// while a Unity request may still be loading.
		/// </summary>
		public static ResourceRequest LoadAsync(string path)
		{
			var file = new[] { ".prefab", ".anim" }.Select(extension => Path.Combine(AppContext.BaseDirectory, "Resources", path + extension)).FirstOrDefault(File.Exists);
			if (file == null)
				return new ResourceRequest();

			// A document an object, e.g. "Transform: {m_LocalPosition: ...}".
			var yaml = new YamlStream();
			yaml.Load(new StringReader(File.ReadAllText(file)));
			var objects = yaml.Documents.Select(document => (YamlMappingNode)document.RootNode)
				.ToDictionary(node => node.Children.Keys.Single().ToString(), node => node.Children.Values.Single());
			float Number(YamlNode node, string key) => float.Parse(node[key].ToString(), CultureInfo.InvariantCulture);

			if (objects.TryGetValue("AnimationClip", out var clip))
				return new ResourceRequest { asset = new AnimationClip { name = clip["m_Name"].ToString() } };
			var prefab = new GameObject(objects["GameObject"]["m_Name"].ToString());
			var position = objects["Transform"]["m_LocalPosition"];
			var rotation = objects["Transform"]["m_LocalRotation"];
			prefab.transform.position = new Vector3(Number(position, "x"), Number(position, "y"), Number(position, "z"));
			prefab.transform.rotation = new Quaternion(Number(rotation, "x"), Number(rotation, "y"), Number(rotation, "z"), Number(rotation, "w"));
			if (objects.ContainsKey("Animation"))
				prefab.AddComponent<Animation>();
			return new ResourceRequest { asset = prefab };
		}
	}

	public static class Input
	{
		public static Touch[] touches = { };

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude => new Numerics.Vector2(x, y).Length();

		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);

		internal Numerics.Vector3 ToNumerics() => new Numerics.Vector3(x, y, z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static float Dot(Vector3 a, Vector3 b) => Numerics.Vector3.Dot(a.ToNumerics(), b.ToNumerics());
	}

	public struct Quaternion
	{
		const float Degrees = 180 / MathF.PI;
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// Unity turns about Z, then X, then Y: roll, then pitch, then yaw.
		public static Quaternion Euler(float x, float y, float z)
		{
			var rotation = Numerics.Quaternion.CreateFromYawPitchRoll(y / Degrees, x / Degrees, z / Degrees);
			return new Quaternion(rotation.X, rotation.Y, rotation.Z, rotation.W);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			var turned = Numerics.Vector3.Transform(point.ToNumerics(), new Numerics.Quaternion(rotation.x, rotation.y, rotation.z, rotation.w));
			return new Vector3(turned.X, turned.Y, turned.Z);
		}

		// The angles that Euler turns back into this rotation, in 0..360.
		public Vector3 eulerAngles => new Vector3(
			Wrap(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
			Wrap(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
			Wrap(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));

		static float Wrap(float radians) => (radians * Degrees % 360 + 360) % 360;
	}

	public static class Mathf
	{
		public static float Max(float a, float b) => Math.Max(a, b);

		/// <summary>
		/// Math.Clamp throws an ArgumentException when min is greater than max, and Unity's
		/// Mathf.Clamp does not throw.
		/// </summary>
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
