// An example that plays Unity's part for the scripts in src/. Each input line is one frame, "touch x y dx dy
// [x y dx dy ...]", or a message to AnimationPlay, "<method> <argument>".
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

var scene = new Scene(args.Contains("orthographic"));
var camera = scene.mainCamera.GetComponent<Camera>();
string Show(Vector3 v) => $"({v.x:0.##}, {v.y:0.##}, {v.z:0.##})";
string Place(GameObject gameObject) => $"{gameObject.name} at {Show(gameObject.transform.position)}, angles {Show(gameObject.transform.eulerAngles)}";

for (string line; (line = Console.ReadLine()) != null; )
{
	var words = line.Split(' ', 2);
	if (words[0] == "touch")
	{
		scene.Frame(words[1].Split(' ').Select(float.Parse).ToArray());
		Console.WriteLine(Place(scene.mainCamera) + (camera.orthographic ? $", orthographic size {camera.orthographicSize:0.##}" : $", field of view {camera.fieldOfView:0.##}"));
		continue;
	}
	scene.Send(words[0], words[1]);
	var trainer = scene.animationPlay.trainerModel;
	var animationName = scene.animationPlay.animationName;
	Console.WriteLine(trainer == null ? "no trainer" : $"{Place(trainer)}, {animationName} playing: {trainer.GetComponent<Animation>().IsPlaying(animationName)}");
	if (words[0] == "ActivateEquipment")
		Console.WriteLine(Place(GameObject.Find(words[1] + "(Clone)")));
}

// The scene as Unity would hold it, each Start called before the first frame.
public class Scene
{
	public readonly GameObject mainCamera = new GameObject("Main Camera");
	public readonly Transform target = new GameObject("Target").transform;
	public readonly AnimationPlay animationPlay = new GameObject("Trainer").AddComponent<AnimationPlay>();
	readonly PinchZoom pinchZoom;
	readonly SwipeCamera swipeCamera;

	public Scene(bool orthographic)
	{
		mainCamera.AddComponent<Camera>().orthographic = orthographic;
		pinchZoom = mainCamera.AddComponent<PinchZoom>();
		swipeCamera = mainCamera.AddComponent<SwipeCamera>();
		swipeCamera.target = target;
		pinchZoom.Start();
		swipeCamera.Start();
		animationPlay.Start();
	}

	// One frame, its touches x y dx dy in phase Moved: Update, then LateUpdate.
	public void Frame(params float[] touches)
	{
		Input.touches = touches.Chunk(4).Select(touch => new Touch { position = new Vector2(touch[0], touch[1]), deltaPosition = new Vector2(touch[2], touch[3]), phase = TouchPhase.Moved }).ToArray();
		pinchZoom.Update();
		swipeCamera.LateUpdate();
	}

	// As Unity's SendMessage: a method that returns IEnumerator is started as a coroutine.
	public void Send(string method, string argument)
	{
		if (typeof(AnimationPlay).GetMethod(method).Invoke(animationPlay, new object[] { argument }) is IEnumerator routine)
			animationPlay.StartCoroutine(routine);
	}
}
