// Stand-in for the Unity engine's plain types and services (not Unity): only the members that the game's
// scripts call. PlayerPrefs live in the file named by PLAYERPREFS_FILE; WWW makes a real HTTP GET.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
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

		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}

		public Vector3 normalized
		{
			get
			{
				float length = (float)Math.Sqrt(Dot(this, this));
				return length > 1e-5f ? new Vector3(x / length, y / length, z / length) : new Vector3();
			}
		}

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Rect
	{
		/// <summary>
		/// The arguments are ignored here; Unity stores x, y, width and height.
		/// </summary>
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color(1, 1, 1, 1); }
		}
	}

	public class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Clamp01(float value)
		{
			return Clamp(value, 0, 1);
		}
	}

	public class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public class Screen
	{
		public static int width
		{
			// The size is fixed at 800 by 480 here; Unity reports the real screen size.
			get { return 800; }
		}

		public static int height
		{
			get { return 480; }
		}
	}

	public enum SystemLanguage
	{
		Chinese,
		English,
		Unknown
	}

	public class Application
	{
		public static SystemLanguage systemLanguage
		{
			get
			{
				string language = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
				// Only zh and en are told apart; any other culture gives Unknown, while Unity
				// names many more languages.
				return language == "zh" ? SystemLanguage.Chinese : language == "en" ? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}

		public static void OpenURL(string url)
		{
			// Prints the URL instead of opening it.
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Player.quit = true;
		}
	}

	public class Resources
	{
		// Reads Resources/NAME.txt, shipped beside the game's build.
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } : null;
		}
	}

	public class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string FileName
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs"); }
		}

		// One line a key: key, "i" or "s", value, split by tabs.
		static Dictionary<string, object> Prefs
		{
			get
			{
				if(prefs == null){
					prefs = new Dictionary<string, object>();
					foreach(string line in File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0]){
						string[] parts = line.Split('\t');
						prefs[parts[0]] = parts[1] == "i" ? (object)int.Parse(parts[2]) : parts[2];
					}
				}
				return prefs;
			}
		}

		internal static void Reload()
		{
			prefs = null;
		}

		public static bool HasKey(string key)
		{
			return Prefs.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Prefs.Remove(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return Prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return Prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
		}

		public static void Save()
		{
			// Prefs reach the file only through Save; Unity also writes them on quit.
			File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
		}
	}

	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		Task request;
		public string error;
		public string text = string.Empty;

		public WWW(string url)
		{
			request = Task.Run(async () => {
				try{
					HttpResponseMessage response = await client.GetAsync(url);
					text = await response.Content.ReadAsStringAsync();
					if(!response.IsSuccessStatusCode){
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}catch(Exception e){
					error = e.Message;
				}
			});
		}

		public bool isDone
		{
			get { return request.IsCompleted; }
		}

		public float progress
		{
			// Only 0 or 1 here; Unity's WWW reports fractional progress.
			get { return isDone ? 1 : 0; }
		}
	}
}
