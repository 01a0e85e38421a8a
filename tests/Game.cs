using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the start's own scene and input, as a player would.
static class Game
{
	public static readonly WebServer web = new WebServer();
	public static StringWriter output;

	// A new start in Chinese, with new player prefs unless a file of them is given.
	public static string Start(string prefsFile = null)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile ?? Path.GetTempFileName());
		CultureInfo.CurrentCulture = new CultureInfo("zh-CN");
		output = new StringWriter();
		Console.SetOut(output);
		return Lobby.Start(web.url);
	}

	// The screen after the last of the lines.
	public static string Do(params string[] lines)
	{
		string screen = null;
		foreach(string line in lines){
			screen = Lobby.Do(line);
		}
		return screen;
	}

	public static string Register(string account, string pwd, string nickName)
	{
		return Do("登录", "0=" + account, "1=" + pwd, "2=" + nickName, "注册");
	}

	public static string NewName()
	{
		return Guid.NewGuid().ToString("N").Substring(0, 8);
	}

	public static T Find<T>(string name) where T : Component
	{
		return (T)GameObject.Find(name).GetComponent(typeof(T));
	}
}
