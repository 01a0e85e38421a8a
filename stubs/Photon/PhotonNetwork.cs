// Stand-in for the Photon game server and its client (not Photon): one server in this process that keeps
// the rooms and answers each call on the next frame, with the message Photon sends to every live behaviour.
using System.Collections.Generic;
using UnityEngine;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
	}
}

public class RoomInfo
{
	public string name;
	public int playerCount;
	public int maxPlayers;
}

public class Room : RoomInfo
{
}

public class PhotonNetwork
{
	static List<Room> rooms = new List<Room>();
	static bool connecting;
	public static bool connected;
	public static Room room;
	public static string playerName = string.Empty;

	// A new server with no rooms, not yet connected.
	public static void Reset()
	{
		rooms.Clear();
		connecting = connected = false;
		room = null;
	}

	public static bool ConnectUsingSettings(string gameVersion)
	{
		if(!connecting){
			connecting = true;
			Player.Later(() => {
				connected = true;
				Player.Broadcast("OnConnectedToPhoton");
				Player.Broadcast("OnJoinedLobby");
			});
		}
		return true;
	}

	public static RoomInfo[] GetRoomList()
	{
		return rooms.ToArray();
	}

	public static void CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		Player.Later(() => {
			if(rooms.Exists(r => r.name == roomName)){
				Player.Broadcast("OnPhotonCreateRoomFailed");
				return;
			}
			OpenRoom(roomName, maxPlayers);
			room = rooms[rooms.Count - 1];
			Player.Broadcast("OnJoinedRoom");
		});
	}

	public static void JoinRoom(string roomName)
	{
		Player.Later(() => {
			Room found = rooms.Find(r => r.name == roomName && r.playerCount < r.maxPlayers);
			if(found == null){
				Player.Broadcast("OnPhotonJoinRoomFailed");
				return;
			}
			found.playerCount++;
			room = found;
			Player.Broadcast("OnJoinedRoom");
		});
	}

	public static void LeaveRoom()
	{
		Player.Later(() => {
			if(--room.playerCount == 0){
				rooms.Remove(room);
			}
			room = null;
			Player.Broadcast("OnLeftRoom");
		});
	}

	// Another player opens a room, and is in it.
	public static void OpenRoom(string roomName, int maxPlayers)
	{
		rooms.Add(new Room { name = roomName, playerCount = 1, maxPlayers = maxPlayers });
	}
}
