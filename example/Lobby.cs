// The Unity player's part, and no more: builds the lobby scene in code as the game's scene holds it, runs
// the player loop on typed input and gives back the screen.
using System.Text.RegularExpressions;
using System.Threading;
using RalriVel.USpeak.Core;
using UnityEngine;

public static class Lobby
{
	// A new start of the game against the web server at webUrl; the screen once the lobby has settled.
	public static string Start(string webUrl)
	{
		Player.Reset();
		PhotonNetwork.Reset();
		IAPTools iapTools = new GameObject("IAPObj").AddComponent<IAPTools>();
		iapTools.MM_PayCode = new string[] { "30000000000001", "30000000000002", "30000000000003", "30000000000004", "30000000000005", "30000000000006" };
		iapTools.HUAWEI_PayCode = new string[] { "HW000001", "HW000002", "HW000003", "HW000004", "HW000005", "HW000006" };
		new GameObject("VersionControl").AddComponent<VersionControl>().urlStr = webUrl + "/csversion.txt";

		GameObject lobby = new GameObject("Lobby");
		ConnectMenu menu = lobby.AddComponent<ConnectMenu>();
		menu.guiSKin = new GUISkin { customStyles = new GUIStyle[] { new GUIStyle(), new GUIStyle() } };
		menu.blackScreen = new Texture2D();
		menu.webUrlStr = webUrl;
		lobby.AddComponent<RoomMultiplayerMenu>();
		lobby.AddComponent<MultiplayerChat>();
		GameObject camera = new GameObject("Camera");
		camera.AddComponent<Camera>();
		camera.transform.SetParent(lobby.transform);

		GameObject voice = new GameObject("Voice");
		voice.AddComponent<USpeaker>();
		voice.AddComponent<LocalUSpeakSender>();
		return Settle();
	}

	// One action: "N=TEXT" types into text field N, "+NAME" has another player open a room, else a click.
	public static string Do(string line)
	{
		Match typed = Regex.Match(line, @"^(\d+)=(.*)$");
		if(typed.Success){
			Player.typedField = int.Parse(typed.Groups[1].Value);
			Player.typedText = typed.Groups[2].Value;
		}else if(line.StartsWith("+")){
			PhotonNetwork.OpenRoom(line.Substring(1), 20);
		}else{
			Player.click = line;
		}
		return Settle();
	}

	// Runs frames for a short while and until no answer is outstanding; the screen of the last one.
	static string Settle()
	{
		for(int frame = 0; !Player.quit && (frame < 8 || Player.busy) && frame < 1500; frame++){
			Player.Frame();
			Thread.Sleep(10);
		}
		return string.Join("\n", Player.screen) + "\n\n";
	}
}
