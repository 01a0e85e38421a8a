// Stand-in for the Unity player (not Unity): the scene's objects, the frame loop, and GUI/GUILayout drawing
// into a text screen that takes typed clicks and text. The start drives it one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public static List<GameObject> objects = new List<GameObject>();
		// Every element drawn in the last frame, in draw order, as "[Kind] text".
		public static List<string> screen = new List<string>();
		// Input for the next frame: the caption of the button to click, and the text to type into a field.
		public static string click;
		public static int typedField = -1;
		public static string typedText;
		public static bool quit;
		static List<IEnumerator> coroutines = new List<IEnumerator>();
		static Queue<Action> later = new Queue<Action>();
		static Stopwatch clock = Stopwatch.StartNew();
		internal static int fields;

		// True while a web request or a message is still to come.
		public static bool busy
		{
			get { return later.Count > 0 || coroutines.Exists(c => c.Current is WWW); }
		}

		// Destroys the scene, as a new start of the game would.
		public static void Reset()
		{
			foreach(GameObject o in objects){
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			coroutines.Clear();
			later.Clear();
			screen.Clear();
			quit = false;
			PlayerPrefs.Reload();
			clock.Restart();
			Time.time = 0;
		}

		public static void Frame()
		{
			Time.deltaTime = (float)clock.Elapsed.TotalSeconds - Time.time;
			Time.time += Time.deltaTime;
			while(later.Count > 0){
				later.Dequeue()();
			}
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			objects.ForEach(o => o.components.ForEach(c => { if(c is MonoBehaviour) behaviours.Add((MonoBehaviour)c); }));
			foreach(MonoBehaviour b in behaviours){
				if(b.enabled && !b.started){
					b.started = true;
					IEnumerator routine = Call(b, "Start") as IEnumerator;
					if(routine != null){
						StartCoroutine(routine);
					}
				}
			}
			foreach(MonoBehaviour b in behaviours){
				if(b.enabled){
					Call(b, "Update");
				}
			}
			foreach(IEnumerator c in coroutines.ToArray()){
				WWW www = c.Current as WWW;
				if((www == null || www.isDone) && !c.MoveNext()){
					coroutines.Remove(c);
				}
			}
			screen.Clear();
			fields = 0;
			foreach(MonoBehaviour b in behaviours){
				if(b.enabled){
					GUI.enabled = true;
					Call(b, "OnGUI");
				}
			}
			click = null;
			typedField = -1;
		}

		// The first part of a coroutine runs now, the rest on later frames.
		internal static object StartCoroutine(IEnumerator routine)
		{
			if(routine.MoveNext()){
				coroutines.Add(routine);
			}
			return routine;
		}

		// Runs at the start of the next frame, as the answers of a server or the phone do.
		internal static void Later(Action action)
		{
			later.Enqueue(action);
		}

		internal static void Broadcast(string method)
		{
			foreach(GameObject o in objects.ToArray()){
				o.Send(method, new object[0]);
			}
		}

		// Calls the script's method of that name, public or not, if it has one taking these arguments.
		internal static object Call(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo found = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.GetTypeArray(args), null);
			return found == null ? null : found.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin;
		public static Color color;
		public static int depth;
		public static bool enabled = true;

		public static void Box(Rect position, string text)
		{
			Draw("Box", text);
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			Draw("Box", text);
		}

		public static void Label(Rect position, string text)
		{
			Draw("Label", text);
		}

		public static bool Button(Rect position, string text)
		{
			return Draw("Button", text);
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Draw("Window", text);
			func(id);
			return clientRect;
		}

		// Puts the element on the screen; true when it is the enabled button that was clicked.
		internal static bool Draw(string kind, string text)
		{
			Player.screen.Add("[" + kind + "] " + text.Replace("\r\n", " ") + (enabled ? string.Empty : " (disabled)"));
			if(kind != "Button" || text != Player.click || !enabled){
				return false;
			}
			Player.click = null;
			return true;
		}
	}

	public class GUILayoutOption
	{
	}

	public class GUILayout
	{
		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}

		public static void Space(float pixels)
		{
		}

		public static void FlexibleSpace()
		{
		}

		public static void BeginVertical(params GUILayoutOption[] options)
		{
		}

		public static void EndVertical()
		{
		}

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
		}

		public static void EndHorizontal()
		{
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
			GUI.Draw("Label", text);
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return GUI.Draw("Button", text);
		}

		public static string TextField(string text, params GUILayoutOption[] options)
		{
			return TextField(text, int.MaxValue, options);
		}

		// Text typed into this field (numbered in draw order) replaces its text, up to maxLength.
		public static string TextField(string text, int maxLength, params GUILayoutOption[] options)
		{
			int field = Player.fields++;
			if(field == Player.typedField && GUI.enabled){
				text = Player.typedText.Length > maxLength ? Player.typedText.Substring(0, maxLength) : Player.typedText;
			}
			GUI.Draw("TextField " + field, text);
			return text;
		}
	}
}
