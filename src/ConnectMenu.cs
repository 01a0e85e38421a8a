using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Ionic.Zlib;

public class ConnectMenu : Photon.MonoBehaviour
{
	/// <summary>
	/// Status boxes draw with customStyles[1], so this skin needs at least two custom styles.
	/// </summary>
	public GUISkin guiSKin;
	/// <summary>
	/// Drawn full screen by fadeScreen while a join or create is pending.
	/// </summary>
	public Texture2D blackScreen;	
	private string newRoomName;
	[HideInInspector]
	public string playerName;
	public GUIStyle labelStyle;
	[HideInInspector]
	public bool connectingToRoom;
	private RoomMultiplayerMenu pmn;
	private MultiplayerChat mc;
	/// <summary>
	/// connectMenu walks this array every frame. Start fills it, and Update refreshes it while
	/// connected.
	/// </summary>
	private RoomInfo[] allRooms;
	private Vector2 scroll;
	[HideInInspector]
	public float fadeValue;
	[HideInInspector]
	public int fadeDir;
	private bool isShowSetupWindow;
	private bool isShowAboutWindow;
	private bool isShowHelpWindow;
	private bool isShowMoreGameWindows;
	private bool isShowRechargeCenterWindows;
	private bool isShowLoginWindow;
	private bool isShowExitGameWindows;
	/// <summary>
	/// Static default; Start overwrites it from the system language before any text is chosen.
	/// </summary>
	public static bool isChineseVersion = true;
	/// <summary>
	/// Set by a shop button. While this flag, isWaitingForReply or isNowGetResponse is set, OnGUI
	/// shows rechargeGUI instead of the shop window.
	/// </summary>
	public static bool isAskBuyCoinDialog;
	/// <summary>
	/// Which shop button was pressed; -1 until the first purchase.
	/// </summary>
	public static int nowBuyCoinIndex = -1;
	public static int nowBuyCoinNum;
	
	/// <summary>
	/// OnGUI also reads the three flags below to hide the password-change window, so a pending
	/// purchase hides it too.
	/// </summary>
	public static bool isWaitingForReply;
	public static bool isBuyCoinSuccess;
	public static bool isNowGetResponse;
	
	/// <summary>
	/// While set, the password-change window is not drawn; its back button clears it.
	/// </summary>
	public static bool isAskModifyPwdDialog;
	private float startBuyTime;
	private bool isStartRequest;
	
	private string tmpCreateStr = "Create";
	private string tmpConnectStr = "Connecting...";
	private string tmpAppNameStr = "Special forces arena OL";
	private string tmpJoinStr = "Join";
	private string tmpNoRoomStr = "No rooms created...";
	private string tmpWrongVersionStr = "Version wrong! you need update it.";
	private string tmpCheckVersionStr = "Checking version now...";
	private string tmpDownloadErrStr = "Check version error";
	private string tmpCommentStr = "Please give me some suggestions and good comments, Thank you!";
	
	private string tmpShopName = "Coin Shop";
	private string tmpModifyWindowName = "修改密码";
	
	private bool isShowModifyPwdWindow;

	/// <summary>
	/// Each request kind keeps a flag set. isStart... marks a request sent, isResponse... marks the
	/// coroutine finished, the WebErr flag marks a transport error, and the Successful flag marks
	/// an ok reply from the server.
	/// </summary>
	private bool isStartRegRequest;
	
	private bool isRegSuccessful;
	private bool isResponseReg;
	private bool isRegWebErr;
	
	/// <summary>
	/// Gates joining and creating rooms in connectMenu. It is set by the saved auto-login state
	/// (every frame the main menu is shown), by quick registration or by a login reply.
	/// </summary>
	private bool isLoginSuccessful;
	private bool isResponseLogin;
	private bool isStartLoginRequest;
	private bool isLoginWebErr;
	/// <summary>
	/// Set by connectMenu when the room name or player name contains a blocked word, and shown as a
	/// warning below the create row.
	/// </summary>
	private bool isForbidenWord;
	/// <summary>
	/// Same as isForbidenWord, but for the nickname typed into the registration form.
	/// </summary>
	private bool isRegForbidenWord;
	
	private bool isStartModifyRequest;
	
	private bool isModifySuccessful;
	private bool isResponseModify;
	private bool isModifyWebErr;
	
	private string nowBuyCPPar = string.Empty;
	private System.Random rnd = new System.Random();
	
	public IAPTools iapTools;
	/// <summary>
	/// Base address for the UserReg, UserLogin and UserModifyPwd pages that the requests call.
	/// </summary>
	public string webUrlStr = "http://203.0.113.10:5001";
	
	private string rechargeCenterStr = "充值中心";
	private string modifyPwdStr = "修改密码";

	private int[] costRMB = new int[]{1,3,5,8,8, 10,10,12,15,20};
	
	/// <summary>
	/// Initial text of the account and password fields. Both are saved to PlayerPrefs after a
	/// registration succeeds.
	/// </summary>
	private string account = "account"; //账户
	private string pwd = "pwd"; //密码
	
	private string oldPwd = string.Empty; //旧密码
	private string newPwd = string.Empty; //新密码
	private string newPwd2 = string.Empty; //新密码再次输入
	private string nickName = string.Empty; //昵称
	
	/// <summary>
	/// Picks the language from the system setting, fills in the localized texts and the starting
	/// names, and disables the in-room components. It also loads the blocked-word list used by
	/// every name check.
	/// </summary>
	void Start()
	{
		if(Application.systemLanguage == SystemLanguage.Chinese){
			isChineseVersion = true;
			tmpShopName = "充值中心";
		}else{
			isChineseVersion = false;
		}
		
		// The first child must carry a Camera. A far clip of 1 keeps it from drawing the scene
		// while in the menu; OnJoinedRoom sets 600 and OnLeftRoom sets 1 again.
		transform.GetChild(0).gameObject.camera.farClipPlane = 1;		
		allRooms = PhotonNetwork.GetRoomList();
		
		if(isChineseVersion){
			newRoomName = "房间名 " + UnityEngine.Random.Range(111, 999);
			// A saved nickname is reused. Otherwise Random.Range with int bounds gives 111 to 998,
			// for example a player number of 457.
			if(PlayerPrefs.HasKey("nickName")){
				playerName = PlayerPrefs.GetString("nickName");
				nickName = playerName;
			}else{
				// Here playerName and nickName get separate random numbers. The English branch
				// leaves nickName empty, so registering from there gets a "Player" name generated
				// in LoginWindow.
				playerName = "玩家" + UnityEngine.Random.Range(111, 999);
				nickName = "player" + UnityEngine.Random.Range(111, 999);
			}
			
			tmpCreateStr = "创建房间";
			tmpConnectStr = "服务器连接中...";
			tmpAppNameStr = "特种兵竞技场OL";
			tmpJoinStr = "加入";
			tmpNoRoomStr = "当前大厅没有房间";
			tmpWrongVersionStr = "您的版本过低，请升级...";
			tmpCheckVersionStr = "检测版本中...";
			tmpDownloadErrStr = "版本检测发送错误";
			tmpCommentStr = "请给我们一些建议和好评, 谢谢!";
			
			
		}else{
			newRoomName = "Room Name " + UnityEngine.Random.Range(111, 999);
			if(PlayerPrefs.HasKey("nickName")){
				playerName = PlayerPrefs.GetString("nickName");
			}else{
				playerName = "Player" + UnityEngine.Random.Range(111, 999);
			}
		}
		
		pmn = GetComponent<RoomMultiplayerMenu>();
		mc = GetComponent<MultiplayerChat>();
		// These stay off until OnJoinedRoom, so the room menu and chat don't run alongside the
		// lobby.
		pmn.enabled = false;
		mc.enabled = false;
		

		
		if(isChineseVersion){
			// Only these two channel IDs change the title; any other channel keeps the title set
			// above.
			switch(IAPTools.quDaoID){
			case IAPTools.QD_MM:
				tmpAppNameStr = "3D反恐竞技场";
				break;
			case IAPTools.QD_HUAWEI:
				tmpAppNameStr = "3D反恐竞技场";
				break;
			}
			tmpCommentStr = "         欢迎下载 iphone/ipad版,  体验更畅爽! ";
		}else{
			tmpAppNameStr = "CS arena OL";
			tmpCommentStr = "Welcom to download iphone/ipad version";
		}
		
		// Resources.Load returns null for a missing asset, and then ta.text throws. Entries are
		// split on carriage returns only.
		TextAsset ta = (TextAsset)Resources.Load("forbidenKey",typeof(TextAsset));
		MultiplayerChat.forbidenKeys = ta.text.Split('\r');
		
		print("forbidenKeys "+MultiplayerChat.forbidenKeys.Length);
	}
	
	/// <summary>
	/// Seconds between reconnect attempts while disconnected.
	/// </summary>
	private float pingTofail = 3.0f;
	private float nextPingTime = 0f;
	
	/// <summary>
	/// While disconnected, calls ConnectUsingSettings at most once per frame and at most once every
	/// 3 seconds. For example, at time 10 with nextPingTime 0, the gap is over 3, so nextPingTime
	/// becomes 10 minus deltaTime. The loop then connects once and moves the next attempt to about
	/// 13. At time 11 nothing happens. Once connected, it refreshes the room list every frame.
	/// </summary>
	void Update(){
		//Reconnect to master server
		if(!PhotonNetwork.connected){
			if(Time.time - pingTofail > nextPingTime){
				nextPingTime = Time.time - Time.deltaTime;
			}
			
			// After the clamp above, nextPingTime is at least Time.time - 3, so one step of 3
			// moves it to Time.time or later and the loop runs at most once.
			while(nextPingTime < Time.time){
				PhotonNetwork.ConnectUsingSettings("v2.4");
				nextPingTime += pingTofail;
			}
		}
		
		if(PhotonNetwork.connected){
			allRooms = PhotonNetwork.GetRoomList();
		}
	}
	
	/// <summary>
	/// The checks below run in a fixed order and most of them return. Moving a block changes which
	/// panel covers which.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = guiSKin;
		fadeScreen();
		GUI.color = Color.white;
		GUI.depth = -2;
		
		// The VersionControl flags gate the whole menu. Until the version download finishes, or if
		// it fails or reports a wrong version, only a status box is drawn.
		if(VersionControl.isDownloadVersion){
			if(VersionControl.isDownloadOK){
				if(!VersionControl.isVersionOK){
					GUI.Box(new Rect(Screen.width/2 - 125, Screen.height/2 - 15, 250, 30), tmpWrongVersionStr, guiSKin.customStyles[1]);
					return;
				}
			}else{
				GUI.Box(new Rect(Screen.width/2 - 125, Screen.height/2 - 15, 250, 30), tmpDownloadErrStr, guiSKin.customStyles[1]);
				return;
			}
		}else{
			GUI.Box(new Rect(Screen.width/2 - 125, Screen.height/2 - 15, 250, 30), tmpCheckVersionStr, guiSKin.customStyles[1]);
			return;
		}
		

		// GUI.enabled false greys out every control drawn after this point in the frame until the
		// connection is back.
		if(!PhotonNetwork.connected){
			GUI.Box(new Rect(Screen.width/2-125, Screen.height/2-15, 250, 30), tmpConnectStr, guiSKin.customStyles[1]);
			GUI.enabled = false;
		}else{
			GUI.enabled = true;			
		}
		
		// Once inside a room, nothing more of the lobby is drawn here.
		if(PhotonNetwork.room != null && PhotonNetwork.connected){
			return;
		}
		
		
		// When a password-change reply has arrived, this dialog takes over the menu until it is
		// confirmed. Confirming clears the request flags, closes the password window and restores
		// that toggle's label.
		if(isResponseModify){
				if(isModifySuccessful){
					GUI.Label(new Rect(Screen.width/2 - 160,Screen.height/2 + 50,320,70),"修改成功，祝您游戏愉快。");
				}else if(isModifyWebErr){
					GUI.Label(new Rect(Screen.width/2 - 160,Screen.height/2 + 10,320,70),"修改失败，请重试。");
				}else{
					GUI.Label(new Rect(Screen.width/2 - 160,Screen.height/2 + 10,320,70),"修改失败，请重试。");
				}
				
				if(GUI.Button(new Rect(Screen.width/2 - 35, (int)(Screen.height*0.75), 70, 50), "确定")){
					isStartModifyRequest = false;
					isResponseModify = false;
					isModifyWebErr = false;
					isShowModifyPwdWindow = false;
					isModifySuccessful = false;
					modifyPwdStr = "修改密码";
				}
				return;
		}
		

		
		// The About, Help, More Games and Exit overlays each return, so the menu beneath them is
		// not drawn at the same time.
		if(isShowAboutWindow)
		{
			string aboutStr = "游戏名称：" + tmpAppNameStr + "\r\n游戏类型:射击类\r\n应用类型:Android\r\n公司名称:某某科技游戏公司\r\n客服电话:400-000-0000\r\n客服邮箱：support@mail.example\r\n版本号:1.0\r\n免责申明:本游戏的版权归某某科技有限公司所有,\r\n游戏中的文字,图片等内容均为游戏版权所有者的个人态度或立场,\r\n运营商对此不承担任何法律责任。";
			GUI.Box(new Rect(Screen.width/2-125, Screen.height/2, 250, 30), aboutStr, guiSKin.customStyles[1]);
			if(!connectingToRoom){
				if(GUI.Button(new Rect(Screen.width/2-35, (int)(Screen.height*0.75), 70, 50), "返回")){
					isShowAboutWindow = false;
				}
			}
			
			return;
		}
		
		if(isShowHelpWindow)
		{
			string helpStr = "游戏帮助\r\n本游戏采用了独特的设计\r\n屏幕左下侧区域，控制角色行走\r\n屏幕右下侧区域，控制角色转向\r\n触摸开火按钮滑动屏幕进行射击\r\n触摸换弹夹按钮，进行填弹操作\r\n屏幕上方按钮可以切换所装备的枪\r\n商店中可以购买游戏金币\r\n祝您游戏愉快！";
			GUI.Box(new Rect(Screen.width/2-125, Screen.height/2, 250, 30), helpStr, guiSKin.customStyles[1]);
			if(!connectingToRoom){
				if(GUI.Button(new Rect(Screen.width/2-35, (int)(Screen.height*0.75), 70, 50), "返回")){
					isShowHelpWindow = false;
				}
			}
			
			return;
		}
		
		if(isShowMoreGameWindows){
			GUI.Box(new Rect(Screen.width/2-125, Screen.height/2, 250, 30), "更多游戏", guiSKin.customStyles[1]);
			GUI.Label(new Rect(Screen.width/2-125, Screen.height/2 + 50, 250, 30), "是否想寻找更多游戏？");
			
			if(!connectingToRoom){
				if(GUI.Button(new Rect(Screen.width/2-35 - 70, (int)(Screen.height*0.75), 70, 50), "确定")){
					// Opens a store page only for the two known channel IDs; for any other channel
					// the confirm button does nothing.
					switch(IAPTools.quDaoID){
					case IAPTools.QD_MM:
						Application.OpenURL("http://mm.10086.cn/");
						break;
					case IAPTools.QD_HUAWEI:
						Application.OpenURL("http://app.vmall.com");
						break;
					}
				}
				
				if(GUI.Button(new Rect(Screen.width/2+35, (int)(Screen.height*0.75), 70, 50), "取消")){
					this.isShowMoreGameWindows = false;
				}
			}
			
			return;
		}
		
		if(isShowExitGameWindows){
			GUI.Box(new Rect(Screen.width/2-125, Screen.height/2, 250, 30), "是否退出游戏？", guiSKin.customStyles[1]);
			
			if(!connectingToRoom){
				if(GUI.Button(new Rect(Screen.width/2-35 - 70, (int)(Screen.height*0.75), 70, 50), "确定")){
					isShowExitGameWindows = false;
					Application.Quit();
				}
				
				if(GUI.Button(new Rect(Screen.width/2+35, (int)(Screen.height*0.75), 70, 50), "返回")){
					this.isShowExitGameWindows = false;
				}
			}
			
			return;
		}
		
		// The left-side login area is shown only on the main menu, not while the password or
		// recharge panels are open or while connecting.
		if(!isShowModifyPwdWindow && !isShowRechargeCenterWindows && !connectingToRoom){
			string tmpLoginStr = string.Empty;
			
			if(PlayerPrefs.HasKey("isRegAndLogin")){
	
				// A saved isRegAndLogin of 1, written by registration, quick registration or
				// login, counts as logged in on every frame this runs. Logging out deletes the key
				// and clears isQuickReg, which brings the login button back.
				if(PlayerPrefs.GetInt("isRegAndLogin") == 1){
					GUI.Label(new Rect(10, Screen.height-350, 90, 60), "已自动登录");
					isLoginSuccessful = true;
					if(GUI.Button(new Rect(10, Screen.height-280, 90, 60), "注销登录")){
						PlayerPrefs.DeleteKey("isRegAndLogin");
						PlayerPrefs.SetInt("isQuickReg",0);
						PlayerPrefs.Save();
						isLoginSuccessful = false;
					}
				}
			}else{
				tmpLoginStr = "登录";
				if(isShowLoginWindow){
					tmpLoginStr = "返回";
				}else{
					tmpLoginStr = "登录";
				}
				
				if(GUI.Button(new Rect(10, Screen.height-280, 70, 60), tmpLoginStr)){
					isShowLoginWindow = !isShowLoginWindow;
				}
			}
		

		}
		
		// Registration result dialog. A non-error reply without the ok text is reported as a
		// duplicate account or nickname. Confirming also closes the login window.
		if(isStartRegRequest && !connectingToRoom){
			GUI.Box(new Rect(Screen.width/2-125, Screen.height/2-100, 250, 200), "注册结果", guiSKin.customStyles[1]);
			if(isResponseReg){
				
				if(isRegWebErr){
					GUI.Label(new Rect(Screen.width/2 - 160,Screen.height/2 + 50,320,70),"注册失败，请尝试快速注册");
				}else if(isRegSuccessful){
					GUI.Label(new Rect(Screen.width/2 - 160,Screen.height/2 + 50,320,70),"注册成功，祝您游戏愉快。");
				}else{
					GUI.Label(new Rect(Screen.width/2 - 160,Screen.height/2 + 50,390,70),"注册失败，存在重复账号或昵称，请尝试快速注册");
				}
				
				if(GUI.Button(new Rect(Screen.width/2 - 35, (int)(Screen.height*0.75), 70, 50), "确定")){
					isStartRegRequest = false;
					isResponseReg = false;
					isRegWebErr = false;
					isShowLoginWindow = false;
				}
			}else{
				GUI.Label(new Rect(Screen.width/2-125, Screen.height/2+50, 250, 30), "请耐心等待片刻");
			}
			return;
		}
		
		// Login result dialog. Until the coroutine sets isResponseLogin, a please-wait label is
		// shown instead.
		if(isStartLoginRequest && !connectingToRoom){
			GUI.Box(new Rect(Screen.width/2-125, Screen.height/2-100, 250, 200), "登录", guiSKin.customStyles[1]);
			if(isResponseLogin){
				if(isLoginWebErr){
					GUI.Label(new Rect(Screen.width/2 - 160,Screen.height/2 + 50,320,70),"登录失败，请重新尝试。你也可以直接加入游戏。");
				}else if(isLoginSuccessful){
					GUI.Label(new Rect(Screen.width/2 - 160,Screen.height/2 + 50,320,70),"登录成功，祝您游戏愉快。");
				}else{
					GUI.Label(new Rect(Screen.width/2 - 160,Screen.height/2 + 10,320,70),"登录失败，账户和密码可");
					GUI.Label(new Rect(Screen.width/2 - 160,Screen.height/2 + 50,320,70),"能错误或网络连接不畅。");
				}
				
				if(GUI.Button(new Rect(Screen.width/2 - 35, (int)(Screen.height*0.75), 70, 50), "确定")){
					isStartLoginRequest = false;
					isResponseLogin = false;
					isLoginWebErr = false;
					isShowLoginWindow = false;
				}
			}else{
				GUI.Label(new Rect(Screen.width/2-125, Screen.height/2+50, 250, 30), "请耐心等待片刻");
			}
			return;
		}
		
		
		
		// Unlike the dialogs above, this block does not return, so the panels below are still
		// drawn under the wait label.
		if(isStartModifyRequest && !connectingToRoom){
			GUI.Box(new Rect(Screen.width/2-125, Screen.height/2-100, 250, 200), "修改密码", guiSKin.customStyles[1]);
			if(isResponseModify){
				if(isModifyWebErr){
					GUI.Label(new Rect(Screen.width/2 - 160,Screen.height/2 + 50,320,70),"修改失败，请重新尝试。");
				}else if(isModifySuccessful){
					GUI.Label(new Rect(Screen.width/2 - 160,Screen.height/2 + 50,320,70),"修改成功，祝您游戏愉快。");
				}else{
					GUI.Label(new Rect(Screen.width/2 - 160,Screen.height/2 + 50,320,70),"修改失败，请重新尝试。");
				}
				
				if(GUI.Button(new Rect(Screen.width/2 - 35, (int)(Screen.height*0.75), 70, 50), "确定")){
					isStartModifyRequest = false;
					isResponseModify = false;
					isModifyWebErr = false;
					isShowModifyPwdWindow = false;
				}
			}else{
				GUI.Label(new Rect(Screen.width/2-125, Screen.height/2+50, 250, 30), "请耐心等待片刻");
			}
		}
		
		// Every window here uses ID 0. The early returns keep only one of them per frame.
		if(isShowLoginWindow && !connectingToRoom){
			GUI.Window(0, new Rect(Screen.width/2-180,Screen.height/2-200,360,430), LoginWindow, "登录");
			return;
		}
			
		
		// The button toggles the recharge panel and swaps its label between the panel name and a
		// back caption.
		if(!isShowModifyPwdWindow && !connectingToRoom && GUI.Button(new Rect(Screen.width - 130, Screen.height - 210, 120, 60), rechargeCenterStr)){
			this.isShowRechargeCenterWindows = !isShowRechargeCenterWindows;
			if(isShowRechargeCenterWindows){
				rechargeCenterStr = "返回";
			}else{
				rechargeCenterStr = "充值中心";
			}
		}
			
		// While a purchase is being asked, awaited or answered, rechargeGUI replaces the shop
		// window.
		if(isShowRechargeCenterWindows && !connectingToRoom)
		{
			if(!isAskBuyCoinDialog && !isWaitingForReply && !isNowGetResponse)
				GUI.Window(0,new Rect(Screen.width/2-130,Screen.height/2-140,340,290),ShopWindow,tmpShopName);
			else{
				rechargeGUI();
			}
			
			return;
		}
		
		// Same toggle pattern as the recharge button, for the password-change panel.
		if(!connectingToRoom && GUI.Button(new Rect(Screen.width - 130, Screen.height - 280, 120, 60), modifyPwdStr)){
			isShowModifyPwdWindow = !isShowModifyPwdWindow;
			if(isShowModifyPwdWindow){
				modifyPwdStr = "返回";
			}else{
				modifyPwdStr = "修改密码";
			}
		}
		
		
		if(isShowModifyPwdWindow && !connectingToRoom)
		{
			if(!isAskModifyPwdDialog && !isWaitingForReply && !isNowGetResponse){
				GUI.Window(0,new Rect(Screen.width/2-130,Screen.height/2-220,340,440),modifyPwdWindow,tmpModifyWindowName);
			}
			
			return;
		}
		
		// Both screen-height branches draw the same room-list window.
		if(Screen.height <= 320){
			GUI.Window(0, new Rect(Screen.width/2-240,Screen.height/2-180,480,390), connectMenu, tmpAppNameStr);
		}else{
			GUI.Window(0, new Rect(Screen.width/2-240,Screen.height/2-180,480,390), connectMenu, tmpAppNameStr);
		}
		
		// Help toggles, while About, More Games, Exit and Settings only open; their own back
		// buttons close them.
		if(!connectingToRoom){
			if(GUI.Button(new Rect(Screen.width - 130, Screen.height - 140, 120, 60), "更多游戏")){
				isShowMoreGameWindows = true;
			}
			if(GUI.Button(new Rect(Screen.width - 130, Screen.height - 70, 120, 60), "退出游戏")){
				isShowExitGameWindows = true;
			}
			if(GUI.Button(new Rect(10, Screen.height - 70, 70, 60), "帮助")){
				isShowHelpWindow = !isShowHelpWindow;
			}
			if(GUI.Button(new Rect(10, Screen.height - 140, 70, 60), "关于")){
				isShowAboutWindow = true;
			}
			if(GUI.Button(new Rect(10, Screen.height - 210, 70, 60), "设置")){
				isShowSetupWindow = true;
			}
		}
		
		// Settings is a single button beside the Settings button. It flips CanSound.isCanPlaySound
		// and closes itself.
		if(isShowSetupWindow && !connectingToRoom){
			string strIsSoundOn = string.Empty;
			if(CanSound.isCanPlaySound){ //打开
				strIsSoundOn = "关闭音乐";
			}else{
				strIsSoundOn = "开启音乐";
			}
			if(GUI.Button(new Rect(85, Screen.height - 210, 70, 50), strIsSoundOn)){
				CanSound.isCanPlaySound = !CanSound.isCanPlaySound;
				isShowSetupWindow = false;
			}
		}
	}
	
	/// <summary>
	/// Shows the purchase result once isNowGetResponse is set. Either back button clears all four
	/// static purchase flags.
	/// </summary>
	void rechargeGUI(){
		if(isNowGetResponse){
			if(Screen.height <= 320){
				GUI.Box(new Rect(Screen.width/5,Screen.height/5,(int)(Screen.width*0.6f),(int)(Screen.height*0.75f)),string.Empty);
			}else{
				GUI.Box(new Rect(Screen.width/5,Screen.height/5,(int)(Screen.width*0.6f),(int)(Screen.height*0.7f)),string.Empty);
			}
			
			if(isBuyCoinSuccess){
				
				if(Screen.height <= 320){
					GUI.Box(new Rect(Screen.width/5,Screen.height/5,(int)(Screen.width*0.6f),(int)(Screen.height*0.75f)),string.Empty);
				}else{
					GUI.Box(new Rect(Screen.width/5,Screen.height/5,(int)(Screen.width*0.6f),(int)(Screen.height*0.7f)),string.Empty);
				}
				
				
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/5+60-20,200,50),"您已成功购买");
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/5+90-20,200,50),"道具名：金币" + nowBuyCoinNum);
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/5+120-20,200,50),"道具数量：1");
				
				if(GUI.Button(new Rect(Screen.width/2+65,Screen.height/5+270,70,50),"返回")){
					isNowGetResponse = false;
					isBuyCoinSuccess = false;
					isWaitingForReply = false;
					isAskBuyCoinDialog = false;
				}
			}else{
				if(Screen.height <= 320){
					GUI.Box(new Rect(Screen.width/5,Screen.height/5,(int)(Screen.width*0.6f),(int)(Screen.height*0.75f)),string.Empty);
				}else{
					GUI.Box(new Rect(Screen.width/5,Screen.height/5,(int)(Screen.width*0.6f),(int)(Screen.height*0.7f)),string.Empty);
				}
				
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/5+60-20,250,50),"对不起，购买失败。");
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/5+90-20,250,50),"请尝试重新购买或联系客服。");
				GUI.Label(new Rect(Screen.width/2-100,Screen.height/5+120-20,250,50),"客服电话：400-000-0000");
				
				if(GUI.Button(new Rect(Screen.width/2+65,Screen.height/5+270,70,50),"返回")){
					isNowGetResponse = false;
					isBuyCoinSuccess = false;
					isWaitingForReply = false;
					isAskBuyCoinDialog = false;
				}
			}
			
		}
		
		// This can only pass in the frame where a back button above has just cleared the flags.
		// The shop window then reappears at once, without waiting for the next OnGUI branch.
		if(isShowRechargeCenterWindows && !isAskBuyCoinDialog && !isWaitingForReply && !isNowGetResponse)
			GUI.Window(0,new Rect(Screen.width/2-130,Screen.height/2-140,340,290),ShopWindow,tmpShopName);
	}
	
	/// <summary>
	/// Waits for a purchase reply. A transport error is only logged and leaves the purchase flags
	/// as they are. A reply containing "buy ok" adds nowBuyCoinNum to the stored money: for
	/// example, 500 stored plus a 3000 purchase saves 3500. Any other reply shows the failure
	/// panel.
	/// </summary>
	IEnumerator WaitForWWWDownload(WWW www) {
		print(" on loading "+www.progress);
		yield return www;
		
		if(www.error != null) {
			print("err = "+www.error.ToString());
		}else{
			print("read ok = "+www.text);
			if(www.text.Trim().Contains("buy ok")){
				isNowGetResponse = true;
				isBuyCoinSuccess = true;
				isWaitingForReply = false;
				// If no money is saved yet, it starts from 0 and is written once before the
				// purchase is added.
				if(PlayerPrefs.HasKey("playerMoney")){
					WhoKilledWho.playerMoney = PlayerPrefs.GetInt("playerMoney");
				}else{
					WhoKilledWho.playerMoney = 0;
					PlayerPrefs.SetInt("playerMoney",WhoKilledWho.playerMoney);
				}
				WhoKilledWho.playerMoney += nowBuyCoinNum;
				PlayerPrefs.SetInt("playerMoney",WhoKilledWho.playerMoney);
				
				isStartRequest = false;
			}else{
				isNowGetResponse = true;
				isBuyCoinSuccess = false;
				isWaitingForReply = false;
				isStartRequest = false;
			}
		}
	}
	
	/// <summary>
	/// Registration reply. An error or a reply without "reg ok" only sets flags. On success, the
	/// account, password and nickname are saved and the saved logged-in state is written, so OnGUI
	/// shows the player as logged in.
	/// </summary>
	IEnumerator WaitForWWWRegDownload(WWW www) {
		print(" on loading "+www.progress);
		yield return www;
		
		if(www.error != null) {
			print("err = "+www.error.ToString());
			isRegSuccessful = false;
			isResponseReg = true;
			isRegWebErr = true;
		}else{
			print("read ok = "+www.text);
			if(www.text.Trim().Contains("reg ok")){
				isRegSuccessful = true;
				isResponseReg = true;
				isRegWebErr = false;
				playerName = nickName;
				PlayerPrefs.SetString("account",account);
				PlayerPrefs.SetString("pwd",pwd);
				PlayerPrefs.SetString("nickName",nickName);
				PlayerPrefs.SetInt("isRegAndLogin",1);
				PlayerPrefs.SetInt("isQuickReg",0);
				PlayerPrefs.Save();
			}else{
				isRegSuccessful = false;
				isResponseReg = true;
				isRegWebErr = false;
			}
		}
	}
	
	/// <summary>
	/// Login reply, expected as "login ok:nick". The text after the first colon, trimmed, becomes
	/// playerName, so "login ok: nick1" gives "nick1". A reply with "login ok" but no colon makes
	/// resultContent[1] throw.
	/// </summary>
	IEnumerator WaitForWWWLoginDownload(WWW www) {
		print(" on loading "+www.progress);
		yield return www;
		
		if(www.error != null) {
			print("err = "+www.error.ToString());
			isLoginSuccessful = false;
			isResponseLogin = true;
			isLoginWebErr = true;
		}else{
			print("read ok = "+www.text);
			string[] resultContent = www.text.Split(':');
			if(resultContent[0].Contains("login ok")){
				isLoginSuccessful = true;
				isResponseLogin = true;
				isLoginWebErr = false;
				playerName = resultContent[1].Trim();
				PlayerPrefs.SetInt("isRegAndLogin",1);
				PlayerPrefs.SetInt("isQuickReg",0);
				PlayerPrefs.Save();
			}else{
				isLoginSuccessful = false;
				isResponseLogin = true;
				isLoginWebErr = false;
			}
		}
	}
	
	
	/// <summary>
	/// Password-change reply, expected as "modify ok:newpwd". The trimmed part after the colon
	/// replaces pwd, and the untrimmed part is saved under "pwd".
	/// </summary>
	IEnumerator WaitForWWWModifyPwdDownload(WWW www) {
		print(" on loading "+www.progress);
		yield return www;
		
		if(www.error != null) {
			print("err = "+www.error.ToString());
			isModifySuccessful = false;
			isResponseModify = true;
			isModifyWebErr = true;
		}else{
			print("read ok = "+www.text.Split(':')[0]);
			string[] resultContent = www.text.Split(':');
			if(resultContent[0].Contains("modify ok")){
				isModifySuccessful = true;
				isResponseModify = true;
				isModifyWebErr = false;
				pwd = resultContent[1].Trim();
				PlayerPrefs.SetString("pwd",resultContent[1]);
			}else{
				isModifySuccessful = false;
				isResponseModify = true;
				isModifyWebErr = false;
			}
		}
	}
	
	
	
	/// <summary>
	/// Password-change form. On confirm it checks that both new entries match after trimming and
	/// that the new and old passwords are not empty. A quick-registered account is refused. Only
	/// then does it send the request.
	/// </summary>
	public void modifyPwdWindow(int windowsID){
		GUILayout.Space(10);
		GUILayout.BeginVertical();
			GUILayout.Label("账号(不可包含空格)");
			// The account and new-password fields are capped at 12 characters; the old-password
			// field has no cap.
			account = GUILayout.TextField(account, 12,GUILayout.Width(300), GUILayout.Height(50));
			
			GUILayout.Label("旧密码(不可包含空格)");
			oldPwd = GUILayout.TextField(oldPwd,GUILayout.Width(300), GUILayout.Height(50));
			GUILayout.Label("新密码(不可包含空格)");
			newPwd = GUILayout.TextField(newPwd, 12,GUILayout.Width(300), GUILayout.Height(50));
			GUILayout.Label("再次确认密码(不可包含空格)");
			newPwd2 = GUILayout.TextField(newPwd2, 12,GUILayout.Width(300), GUILayout.Height(50));
		
			GUILayout.BeginHorizontal();
				
		if(GUILayout.Button("确认",GUILayout.Width(130), GUILayout.Height(50))){
			if(!newPwd.Trim().Equals(newPwd2.Trim()) || newPwd.Trim().Equals(string.Empty) || oldPwd.Trim().Equals(string.Empty)){
				// Returning from inside the button handler would leave BeginVertical and
				// BeginHorizontal unclosed, so each early return closes them first.
				GUILayout.EndHorizontal();
				GUILayout.EndVertical();
				return;
			}
			
			if(PlayerPrefs.GetInt("isQuickReg") == 1){
				GUILayout.EndHorizontal();
				GUILayout.EndVertical();
				return;
			}
			
			WWW www = new WWW(webUrlStr+"/UserModifyPwd.aspx?account="+account.Trim()+"&pwd="+oldPwd.Trim()+"&newPwd="+newPwd.Trim());
			// StartCoroutine runs the coroutine only up to its yield. Clearing the result flags
			// after it therefore cannot overwrite a reply.
			StartCoroutine(WaitForWWWModifyPwdDownload(www));
			isStartModifyRequest = true;
			isModifySuccessful = false;
			isResponseModify = false;
			isModifyWebErr = false;
		}
		GUILayout.Space(35);
		if(GUILayout.Button("返回",GUILayout.Width(130), GUILayout.Height(50))){
				isShowModifyPwdWindow = !isShowModifyPwdWindow;
				modifyPwdStr = "修改密码";
				isAskModifyPwdDialog = false;
			}
		GUILayout.EndHorizontal();
			
		// The hint labels below repeat the confirm checks so the player sees why confirming did
		// nothing.
		if(PlayerPrefs.GetInt("isQuickReg") == 1){
			GUILayout.Label("快速注册用户无法修改密码，请正式注册。");
			GUILayout.EndVertical();
			return;
		}
		
		if(!newPwd.Trim().Equals(newPwd2.Trim()) || newPwd.Trim().Equals(string.Empty) || oldPwd.Trim().Equals(string.Empty)){
			GUILayout.Label("两次输入的密码不一样或输入密码为空。");
		}
		GUILayout.EndVertical();
	}
		
	/// <summary>
	/// Six purchase buttons in two columns. Each one records the coin amount and the index, clears
	/// the previous result and builds nowBuyCPPar. It then finds IAPTools on the "IAPObj" object if
	/// it is not set yet, and calls buyItem.
	/// </summary>
	public void ShopWindow(int windowID){
		GUILayout.Space(10);
		GUILayout.BeginHorizontal();
		GUILayout.Space(15);
		GUILayout.BeginVertical();
		if(GUILayout.Button("购买金币1000",GUILayout.Width(130),GUILayout.Height(60))){
			if(isAskBuyCoinDialog)
				return;
			isAskBuyCoinDialog = true;
			nowBuyCoinIndex = 0;
			nowBuyCoinNum = 1000;
			
			isNowGetResponse = false;
			isBuyCoinSuccess = false;
			
			// nowBuyCPPar is two random digits (10 to 99) followed by a 14-digit yyyyMMddHHmmss
			// timestamp.
			nowBuyCPPar = rnd.Next(10, 100).ToString() + System.DateTime.Now.ToString("yyyyMMddHHmmss");
			
			if(iapTools == null){
				iapTools = (IAPTools)GameObject.Find("IAPObj").GetComponent(typeof(IAPTools));
			}
			iapTools.buyItem(0);
		}
		
		if(GUILayout.Button("购买金币3000",GUILayout.Width(130),GUILayout.Height(60))){
			if(isAskBuyCoinDialog)
				return;
			isAskBuyCoinDialog = true;
			nowBuyCoinIndex = 1;
			nowBuyCoinNum = 3000;
			nowBuyCPPar = rnd.Next(10, 100).ToString() + System.DateTime.Now.ToString("yyyyMMddHHmmss");
			
			isNowGetResponse = false;
			isBuyCoinSuccess = false;
			
			
			if(iapTools == null){
				iapTools = (IAPTools)GameObject.Find("IAPObj").GetComponent(typeof(IAPTools));
			}
			iapTools.buyItem(1);
		}
		
		if(GUILayout.Button("购买金币6000",GUILayout.Width(130),GUILayout.Height(60))){
			if(isAskBuyCoinDialog)
				return;
			isAskBuyCoinDialog = true;
			nowBuyCoinIndex = 2;
			nowBuyCoinNum = 6000;
			nowBuyCPPar = rnd.Next(10, 100).ToString() + System.DateTime.Now.ToString("yyyyMMddHHmmss");
			
			isNowGetResponse = false;
			isBuyCoinSuccess = false;
			
			if(iapTools == null){
				iapTools = (IAPTools)GameObject.Find("IAPObj").GetComponent(typeof(IAPTools));
			}
			iapTools.buyItem(2);
		}
		GUILayout.EndVertical();
		GUILayout.Space(15);
		GUILayout.BeginVertical();
		if(GUILayout.Button("购买金币12000",GUILayout.Width(130),GUILayout.Height(60))){
			if(isAskBuyCoinDialog)
				return;
			isAskBuyCoinDialog = true;
			// In this column nowBuyCoinIndex is 5, 6 and 7, while buyItem gets 3, 4 and 5.
			nowBuyCoinIndex = 5;
			nowBuyCoinNum = 12000;
			nowBuyCPPar = rnd.Next(10, 100).ToString() + System.DateTime.Now.ToString("yyyyMMddHHmmss");
			
			isNowGetResponse = false;
			isBuyCoinSuccess = false;
			
			if(iapTools == null){
				iapTools = (IAPTools)GameObject.Find("IAPObj").GetComponent(typeof(IAPTools));
			}
			iapTools.buyItem(3);
		}
		if(GUILayout.Button("购买金币20000",GUILayout.Width(130),GUILayout.Height(60))){
			if(isAskBuyCoinDialog)
				return;
			isAskBuyCoinDialog = true;
			nowBuyCoinIndex = 6;
			nowBuyCoinNum = 20000;
			nowBuyCPPar = rnd.Next(10, 100).ToString() + System.DateTime.Now.ToString("yyyyMMddHHmmss");
			
			isNowGetResponse = false;
			isBuyCoinSuccess = false;
			
			if(iapTools == null){
				iapTools = (IAPTools)GameObject.Find("IAPObj").GetComponent(typeof(IAPTools));
			}
			iapTools.buyItem(4);
		}
		if(GUILayout.Button("购买金币25000",GUILayout.Width(130),GUILayout.Height(60))){
			if(isAskBuyCoinDialog)
				return;
			isAskBuyCoinDialog = true;
			nowBuyCoinIndex = 7;
			nowBuyCoinNum = 25000;
			nowBuyCPPar = rnd.Next(10, 100).ToString() + System.DateTime.Now.ToString("yyyyMMddHHmmss");
			
			isNowGetResponse = false;
			isBuyCoinSuccess = false;
			
			if(iapTools == null){
				iapTools = (IAPTools)GameObject.Find("IAPObj").GetComponent(typeof(IAPTools));
			}
			iapTools.buyItem(5);
		}
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		
		GUILayout.Label("客服电话 : 400-000-0000");
		GUILayout.Label("金币可以购买武器，让你拥有强大的战斗力");
		
		// The first-purchase note shows while "playerFirstBuy" is missing or 0.
		if(PlayerPrefs.GetInt("playerFirstBuy",0) == 0){
			GUILayout.Label("首次充值，奖励1.8倍充值金额");
		}
	}
	
	/// <summary>
	/// Login and registration form. Registration fills blank fields before sending; quick
	/// registration only writes PlayerPrefs; login sends the account and password.
	/// </summary>
	public void LoginWindow(int windowID){
		GUILayout.Space(10);
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();
			GUILayout.Label("账号(不可包含空格)");
			account = GUILayout.TextField(account, 12,GUILayout.Width(300), GUILayout.Height(50));
			
			
			GUILayout.Label("密码(不可包含空格)");
			pwd = GUILayout.TextField(pwd, 12,GUILayout.Width(300), GUILayout.Height(50));
			GUILayout.Label("昵称(不可包含空格)");
		nickName = GUILayout.TextField(nickName, 12,GUILayout.Width(300), GUILayout.Height(50));
			if(isRegForbidenWord){
				GUILayout.Label("[输入含有屏蔽词，请重试]");
			}
		if(GUILayout.Button("注册",GUILayout.Height(50))){
			// The nickname is checked first. A blocked word stops registration and shows the
			// warning label on later frames.
			if(MultiplayerChat.isHaveForbidenWord(nickName)){
				isRegForbidenWord = true;
			}else{
				isRegForbidenWord = false;
			}
			if(isRegForbidenWord)
				return;
			// Blanks are filled as the code runs. If everything is empty, the account becomes
			// "user" plus 0 to 99999, the password copies the account, and the nickname becomes
			// "Player" plus a number.
			if(account.Trim().Equals(string.Empty)){
				account = "user" + rnd.Next(0, 100000);
			}
			if(account.Trim().Contains(" ")){
				account = account.Replace(" ",string.Empty);
			}
			if(pwd.Trim().Equals(string.Empty)){
				pwd = account;
			}
			if(pwd.Trim().Contains(" ")){
				pwd = pwd.Replace(" ",string.Empty);
			}
			if(nickName.Trim().Contains(" ")){
				nickName = nickName.Replace(" ",string.Empty);
			}
			if(nickName.Trim().Equals(string.Empty)){
				nickName = "Player" + rnd.Next(0, 100000);
			}
			
			print(webUrlStr+"/UserReg.aspx?account="+account.Trim()+"&nickName="+nickName.Trim());
			
			//调用web http
			WWW www = new WWW(webUrlStr+"/UserReg.aspx?account="+account.Trim()+"&pwd="+pwd.Trim()+"&nickName="+nickName.Trim());
			StartCoroutine(WaitForWWWRegDownload(www));
			isStartRegRequest = true;
			
		}
		
		// Makes a local account with no web request: "user" plus 0 to 9999, with the password
		// equal to the account. isQuickReg 1 later blocks password change. If a nickname is
		// already saved, nickName keeps the field's current text, and that text is what gets
		// saved.
		if(GUILayout.Button("快速注册",GUILayout.Height(50))){
			isShowLoginWindow = false;
			account = "user" + rnd.Next(0, 10000);
			pwd = account;
			if(PlayerPrefs.HasKey("nickName")){
				playerName = PlayerPrefs.GetString("nickName");
			}else{
				playerName = "玩家" + UnityEngine.Random.Range(111, 999);
				nickName = playerName;
			}
			isLoginSuccessful = true;
			
			PlayerPrefs.SetString("account",account);
			PlayerPrefs.SetString("pwd",pwd);
			PlayerPrefs.SetString("nickName",nickName);
			PlayerPrefs.SetInt("isRegAndLogin",1);
			PlayerPrefs.SetInt("isQuickReg",1);
			PlayerPrefs.Save();
		}
		
		if(GUILayout.Button("登录",GUILayout.Height(50))){
			//调用web http
			WWW www = new WWW(webUrlStr+"/UserLogin.aspx?account="+account.Trim()+"&pwd="+pwd.Trim());
			StartCoroutine(WaitForWWWLoginDownload(www));
			// As in modifyPwdWindow, the flags are cleared after StartCoroutine, and the reply is
			// still set safely later.
			isStartLoginRequest = true;
			isLoginSuccessful = false;
			isResponseLogin = false;
			isLoginWebErr = false;
		}
		
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
	}
	
	/// <summary>
	/// Room list and create row. Joining needs isLoginSuccessful and a player name free of blocked
	/// words; creating also checks the room name. Either action sets connectingToRoom, which starts
	/// the fade.
	/// </summary>
	void connectMenu(int id)
	{
		GUILayout.Space(15);
		scroll = GUILayout.BeginScrollView(scroll, GUILayout.Width(460), GUILayout.Height(200));
		foreach (RoomInfo game in allRooms)
		{	
			if(allRooms.Length > 0){
				GUILayout.BeginHorizontal();
				GUILayout.Label(game.name);
				GUILayout.FlexibleSpace();
				GUILayout.Label(game.playerCount + "/" + game.maxPlayers);
				GUILayout.Space(100);
				if (GUILayout.Button(tmpJoinStr, GUILayout.Width(60), GUILayout.Height(50)))
				{
					if(!isLoginSuccessful){
						GUILayout.EndHorizontal();
						GUILayout.EndScrollView();
						return;
					}
					
					if(MultiplayerChat.isHaveForbidenWord(playerName)){
						isForbidenWord = true;
					}else{
						isForbidenWord = false;
					}
					
					if(!isForbidenWord){
						PhotonNetwork.JoinRoom(game.name);
						// The player name is set right after the join request, and the join
						// completes later in OnJoinedRoom.
						PhotonNetwork.playerName = playerName;
						connectingToRoom = true;
					}
				}
				GUILayout.EndHorizontal();
			}
		}
		
		if(allRooms.Length == 0)
			GUILayout.Label(tmpNoRoomStr);
		
		GUILayout.EndScrollView();
		
			GUILayout.BeginHorizontal();
			GUILayout.Label("玩家昵称: " + playerName,GUILayout.Width(345), GUILayout.Height(35));
			GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		// The field accepts up to 35 characters, but anything past 12 is cut off in the same
		// frame.
		newRoomName = GUILayout.TextField(newRoomName, 35, GUILayout.Width(345), GUILayout.Height(35));
		if(newRoomName.Length > 12){
			newRoomName = newRoomName.Substring(0,12);
		}
		GUILayout.FlexibleSpace();
		if (GUILayout.Button(tmpCreateStr, GUILayout.Width(80), GUILayout.Height(50)))
		{
			if(!isLoginSuccessful){
				GUILayout.EndHorizontal();
				return;
			}
			
			if(MultiplayerChat.isHaveForbidenWord(newRoomName) || MultiplayerChat.isHaveForbidenWord(playerName)){
				isForbidenWord = true;
			}else{
				isForbidenWord = false;
			}
			
			if(!isForbidenWord){
				// Creates a room with a limit of 20 players.
				PhotonNetwork.CreateRoom(newRoomName, true, true, 20);
				PhotonNetwork.playerName = playerName;
				allRooms = PhotonNetwork.GetRoomList();
				connectingToRoom = true;
			}
		}
		GUILayout.EndHorizontal();
		
		if(isForbidenWord){
			GUILayout.Label("[输入含有屏蔽词，请重试]");
		}
		
		if(!isLoginSuccessful){
			GUILayout.Label("未登录，无法加入或创建游戏");
		}
		
		return;
	}
	
	/// <summary>
	/// Photon callback after a join or create completes. It restores the far clip, enables and
	/// pauses the room menu, enables chat and disables this component, so Update and OnGUI stop.
	/// </summary>
	void OnJoinedRoom()
	{
		print("Joined room: "+PhotonNetwork.room.name);
		connectingToRoom = false;
		transform.GetChild(0).gameObject.camera.farClipPlane = 600;
		pmn.enabled = true;
		mc.enabled = true;
		pmn.isPaused = true;
		connectingToRoom = false;
		this.enabled = false;
	}

	/// <summary>
	/// Only ever fades toward black: at 60 fps deltaTime is about 0.0167, so alpha rises by about
	/// 0.25 per frame and reaches 1 after 4 frames. fadeValue is never lowered here, so a later
	/// connect starts fully black.
	/// </summary>
	void fadeScreen()
	{
		if (connectingToRoom)
		{
			fadeDir = 1;
			
			fadeValue += fadeDir * 15 * Time.deltaTime;
			fadeValue = Mathf.Clamp01(fadeValue);
			GUI.color = new Color(1f, 1f, 1f, fadeValue);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), 
				blackScreen);
		}
	}
	
	void OnJoinedLobby()
	{
		print("Joined master server");

	}
	
	/// <summary>
	/// Back in the lobby: hides the scene again, refreshes the room list and clears the pending
	/// state.
	/// </summary>
	void OnLeftRoom()
	{
		transform.GetChild(0).gameObject.camera.farClipPlane = 1;
		allRooms = PhotonNetwork.GetRoomList();
		connectingToRoom = false;
	}
	
	/// <summary>
	/// Clearing the flag on failure brings back the menu buttons and stops the overlay.
	/// </summary>
	void OnPhotonJoinRoomFailed()
	{
		print("Failed on connecting to room");
		connectingToRoom = false;
	}
	
	void OnPhotonCreateRoomFailed()
	{
		print("Failed on creating room");
		connectingToRoom = false;
	}
	
	void OnPhotonPlayerConnected()
	{
		print("Player connected");
	}
	
	/// <summary>
	/// Leaves any room still set when the connection is made, and clears the pending state.
	/// </summary>
	void OnConnectedToPhoton()
	{
		//退出房间
		if(PhotonNetwork.room != null)
		{
			PhotonNetwork.LeaveRoom();
		}
		connectingToRoom = false;
	}
	
	void OnDisconnectedFromPhoton()
	{
		
	}
}
