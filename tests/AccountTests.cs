/*
 * Runs account flows in the lobby and checks the Chinese lines shown on screen. Each test calls
 * Game.Start first and takes fresh account names from Game.NewName. Actions are written in
 * Lobby.Do's form: "N=TEXT" types into the Nth text field drawn, and any other string clicks the
 * button with that caption.
 */
using System.IO;
using Xunit;

public class AccountTests
{
	[Fact]
	public void RegisterLogsIn()
	{
		Game.Start();
		string account = Game.NewName();
		Assert.Contains("[Label] 注册成功，祝您游戏愉快。", Game.Register(account, "pw", "昵" + account));
		Assert.Contains("[Label] 玩家昵称: 昵" + account, Game.Do("确定"));
	}

	[Fact]
	public void RegisterRefusesTakenNamesForbiddenWordsAndADownServer()
	{
		Game.Start();
		string account = Game.NewName();
		Game.Register(account, "pw", "昵" + account);
		// Logs out so that the same account can be registered again and refused.
		Game.Do("确定", "注销登录");
		Assert.Contains("[Label] 注册失败，存在重复账号或昵称，请尝试快速注册", Game.Register(account, "pw", "新" + account));
		Game.Do("确定");
		// A new account reusing a taken nickname is refused as well.
		Assert.Contains("[Label] 注册失败，存在重复账号或昵称，请尝试快速注册", Game.Register(Game.NewName(), "pw", "昵" + account));
		Game.Do("确定");
		// This nickname is expected to fail the forbidden-word check before any request, so no
		// registration result appears.
		string refused = Game.Register(Game.NewName(), "pw", "客服" + account);
		Assert.Contains("[Label] [输入含有屏蔽词，请重试]", refused);
		Assert.DoesNotContain("注册结果", refused);
		// Port 1 on loopback normally has no listener, so the request fails and the generic
		// failure shows.
		Game.Find<ConnectMenu>("Lobby").webUrlStr = "http://127.0.0.1:1";
		Assert.Contains("[Label] 注册失败，请尝试快速注册", Game.Do("2=" + account, "注册"));
	}

	[Fact]
	public void QuickRegisterLogsInAtOnceButCannotChangePassword()
	{
		Game.Start();
		Assert.Contains("[Label] 已自动登录", Game.Do("登录", "快速注册"));
		Assert.Contains("[Label] 快速注册用户无法修改密码，请正式注册。", Game.Do("修改密码"));
	}

	[Fact]
	public void LogOutThenLogIn()
	{
		Game.Start();
		string account = Game.NewName();
		Game.Register(account, "pw", "昵" + account);
		Assert.Contains("[Button] 登录", Game.Do("确定", "注销登录"));
		// In the login form, field 0 is the account and field 1 the password.
		Assert.Contains("[Label] 登录失败，账户和密码可", Game.Do("登录", "0=" + account, "1=wrong", "登录"));
		Assert.Contains("[Label] 登录成功，祝您游戏愉快。", Game.Do("确定", "登录", "1=pw", "登录"));
	}

	[Fact]
	public void RegisteredPlayerIsLoggedInAtTheNextStart()
	{
		string prefs = Path.GetTempFileName();
		// The same prefs path is given to both starts, so the second start is expected to find the
		// saved login.
		Game.Start(prefs);
		string account = Game.NewName();
		Game.Register(account, "pw", "昵" + account);
		string screen = Game.Start(prefs);
		Assert.Contains("[Label] 已自动登录", screen);
		Assert.Contains("[Label] 玩家昵称: 昵" + account, screen);
	}

	[Fact]
	public void ChangePassword()
	{
		Game.Start();
		string account = Game.NewName();
		Game.Register(account, "old", "昵" + account);
		// The fields are 0 account, 1 old password, and 2 and 3 the new password twice. "new" and
		// "other" differ, so the form stays open.
		string differ = Game.Do("确定", "修改密码", "0=" + account, "1=wrong", "2=new", "3=other", "确认");
		Assert.Contains("[Label] 两次输入的密码不一样或输入密码为空。", differ);
		Assert.Contains("[Window] 修改密码", differ);
		// The new passwords now match, but the old one is wrong, so the change is refused.
		Assert.Contains("[Label] 修改失败，请重试。", Game.Do("3=new", "确认"));
		// Only the old password is retyped; the account and new-password entries are expected to
		// remain.
		Assert.Contains("[Label] 修改成功，祝您游戏愉快。", Game.Do("确定", "修改密码", "1=old", "确认"));
		Assert.Contains("[Label] 登录成功，祝您游戏愉快。", Game.Do("确定", "注销登录", "登录", "1=new", "登录"));
	}
}
