/*
 * Drives the lobby through the Game helpers and checks the rendered screen text, the console
 * output and static flags afterwards. The tests cover the forbidden-word list, the version gate,
 * the wait for a server connection, the side screens and the sound toggle. Network, player and
 * screen state is static and shared, so each test begins with a fresh Game.Start, and the tests
 * run one at a time.
 */
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	[Fact]
	public void ForbiddenWordsComeFromTheShippedList()
	{
		Game.Start();
		Assert.True(MultiplayerChat.isHaveForbidenWord("超级管理员01"));
		Assert.False(MultiplayerChat.isHaveForbidenWord("玩家123"));
		Assert.False(MultiplayerChat.isHaveForbidenWord(""));
	}

	[Fact]
	public void VersionGateLetsOnlyTheCurrentVersionThrough()
	{
		Assert.Contains("[Button] 创建房间", Game.Start());
		string folder = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(Path.Combine(folder, "csversion.txt"), "4");
		// A served version file holding 4 gives only the upgrade box, with nothing else on the
		// screen.
		Assert.Equal("[Box] 您的版本过低，请升级...\n\n", Lobby.Start(new WebServer(folder).url));
		// Nothing answers the version request on port 1 of the loopback address, so the error box
		// is the whole screen.
		Assert.Equal("[Box] 版本检测发送错误\n\n", Lobby.Start("http://127.0.0.1:1"));
	}

	[Fact]
	public void LobbyWaitsForTheServerThenListsRooms()
	{
		Game.Start();
		// Resetting the network stub before the first frame leaves the lobby unconnected, so it
		// shows the connecting box and a disabled create button.
		PhotonNetwork.Reset();
		Player.Frame();
		string waiting = string.Join("\n", Player.screen);
		Assert.Contains("[Box] 服务器连接中...", waiting);
		Assert.Contains("[Button] 创建房间 (disabled)", waiting);
		// The lobby asks the server again once every three seconds, not every frame.
		while(Time.time < 2.5f){
			Player.Frame();
			Assert.False(PhotonNetwork.connected);
			Thread.Sleep(10);
		}
		// Once three seconds have passed, the lobby has asked again and connected, and its room
		// list is empty until 对战 is shown.
		while(Time.time < 3.2f){
			Player.Frame();
			Thread.Sleep(10);
		}
		string screen = Game.Do("创建房间");
		Assert.Contains("[Label] 当前大厅没有房间", screen);
		Assert.Contains("[TextField 0] 房间名 ", screen);
		Assert.Contains("[Label] 对战\n[Label] 1/20\n[Button] 加入", Game.Do("+对战"));
	}

	[Fact]
	public void SideScreensOpenAndGoBack()
	{
		Game.Start();
		Assert.Contains("游戏名称：3D反恐竞技场", Game.Do("关于"));
		Assert.Contains("[Window] 3D反恐竞技场", Game.Do("返回"));
		Assert.Contains("[Box] 游戏帮助", Game.Do("帮助"));
		Game.Do("返回", "更多游戏", "确定");
		// The link is checked in the console output, which Game.Start redirected into Game.output.
		Assert.Contains("OpenURL http://mm.10086.cn/", Game.output.ToString());
		Assert.Contains("[Window] 3D反恐竞技场", Game.Do("取消"));
		Assert.Contains("[Window] 3D反恐竞技场", Game.Do("退出游戏", "返回"));
		Assert.False(Player.quit);
		Game.Do("退出游戏", "确定");
		Assert.True(Player.quit);
	}

	[Fact]
	public void SoundSettingFlips()
	{
		Game.Start();
		CanSound.isCanPlaySound = true;
		Game.Do("设置", "关闭音乐");
		Assert.False(CanSound.isCanPlaySound);
		Assert.Contains("[Button] 开启音乐", Game.Do("设置"));
	}
}
