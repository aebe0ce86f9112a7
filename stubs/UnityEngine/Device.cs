// Stand-in for the Unity engine (UnityEngine.dll): camera, animation, audio, application, input
// and saved preferences. What the device would show or play is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Camera : MonoBehaviour
	{
		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => "MainCamera" == c.gameObject.tag);

		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public float orthographicSize { get; set; } = 5;

		/// <summary>
		/// For an orthographic camera looking down z: orthographicSize is half the height it sees.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float pixelWidth = rect.width * Screen.width, pixelHeight = rect.height * Screen.height;
			float halfHeight = orthographicSize, halfWidth = orthographicSize * pixelWidth / pixelHeight;
			Vector3 from = transform.position;
			return new Vector3(rect.x * Screen.width + (position.x - from.x + halfWidth) / (2 * halfWidth) * pixelWidth,
				rect.y * Screen.height + (position.y - from.y + halfHeight) / (2 * halfHeight) * pixelHeight, position.z - from.z);
		}
	}

	public class Animation : MonoBehaviour
	{
		string playing;

		public void Play(string animation) => playing = animation;

		public bool IsPlaying(string animation) => playing == animation;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) => this.name = name;
	}

	public class AudioSource : MonoBehaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }

		public void Play() => Console.WriteLine("sound: " + clip.name + (loop ? " (loop)" : ""));

		public void PlayOneShot(AudioClip oneShot) => Console.WriteLine("sound: " + oneShot.name);
	}

	public static class Application
	{
		public static event Action quitting;

		public static void OpenURL(string url) => Console.WriteLine("open url: " + url);

		public static void Quit()
		{
			Console.WriteLine("quit");
			quitting?.Invoke();
		}
	}

	public enum KeyCode
	{
		Escape = 27,
	}

	public static class Input
	{
		internal static KeyCode? pressed;

		/// <summary>
		/// The device presses a key; it is down for the next frame.
		/// </summary>
		public static void Press(KeyCode key) => pressed = key;

		public static bool GetKeyDown(KeyCode key) => pressed == key;
	}

	/// <summary>
	/// Kept in a plain file in the working folder, one "key value" a line.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values => values ??= File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split(' ', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;

		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out string v) ? v : defaultValue;

		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(FileName, Values.Select(p => p.Key + " " + p.Value));
		}

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(FileName);
		}
	}
}
