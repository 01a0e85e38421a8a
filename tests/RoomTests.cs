/*
 * Checks creating and joining rooms from the lobby screen, reading the outcome from
 * PhotonNetwork's room list and current room, the console log and which components on Lobby are
 * enabled.
 */
using Xunit;

public class RoomTests
{
	[Fact]
	public void NotLoggedInCannotCreateOrJoin()
	{
		Game.Start();
		Game.Do("+对战");
		Assert.Contains("[Label] 未登录，无法加入或创建游戏", Game.Do("创建房间"));
		Game.Do("加入");
		// The refused join leaves the single listed room at one player and sets no current room.
		Assert.Equal(1, Assert.Single(PhotonNetwork.GetRoomList()).playerCount);
		Assert.Null(PhotonNetwork.room);
	}

	[Fact]
	public void CreateRoomJoinsItAndTheLobbyGivesWay()
	{
		Game.Start();
		// Quick registration logs in, so creation succeeds; the lobby menu then gives way to the
		// paused room menu and the chat.
		Game.Do("登录", "快速注册", "0=我的房间", "创建房间");
		Assert.Contains("Joined room: 我的房间", Game.output.ToString());
		Assert.False(Game.Find<ConnectMenu>("Lobby").enabled);
		RoomMultiplayerMenu roomMenu = Game.Find<RoomMultiplayerMenu>("Lobby");
		Assert.True(roomMenu.enabled && roomMenu.isPaused && Game.Find<MultiplayerChat>("Lobby").enabled);
		RoomInfo room = Assert.Single(PhotonNetwork.GetRoomList());
		Assert.Equal(("我的房间", 1), (room.name, room.playerCount));
	}

	[Fact]
	public void CreateRoomRefusesForbiddenAndTakenNames()
	{
		Game.Start();
		Game.Do("登录", "快速注册", "+对战");
		Assert.Contains("[Label] [输入含有屏蔽词，请重试]", Game.Do("0=系统房间", "创建房间"));
		// A name equal to the existing room 对战 fails creation and falls back to the main lobby
		// screen, so the list still holds one room.
		Assert.Contains("[Button] 更多游戏", Game.Do("0=对战", "创建房间"));
		Assert.Contains("Failed on creating room", Game.output.ToString());
		Assert.Single(PhotonNetwork.GetRoomList());
		Assert.Null(PhotonNetwork.room);
	}

	[Fact]
	public void JoinAnotherPlayersRoom()
	{
		Game.Start();
		Game.Do("登录", "快速注册", "+对战", "加入");
		Assert.Contains("Joined room: 对战", Game.output.ToString());
		Assert.Equal(("对战", 2), (PhotonNetwork.room.name, PhotonNetwork.room.playerCount));
	}

	[Fact]
	public void FullRoomCannotBeJoined()
	{
		Game.Start();
		Game.Do("登录", "快速注册");
		// Joining the room opened here fails, logs the failure and sets no current room.
		PhotonNetwork.OpenRoom("满员", 1);
		Assert.Contains("[Button] 更多游戏", Game.Do("加入"));
		Assert.Contains("Failed on connecting to room", Game.output.ToString());
		Assert.Null(PhotonNetwork.room);
	}
}
